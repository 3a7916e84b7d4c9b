/*
 * Looks up books and DVDs through Amazon's signed product-search web service and turns the XML
 * replies into Book and DVD objects. Each public find method fills a parameter dictionary and
 * passes it to Sign. Sign adds the credentials and a timestamp, sorts and encodes the parameters,
 * signs them and returns the request URL. The caller downloads the XML with WebClient, finds the
 * Items element and maps each Item through createBook or createDVD, which read values with
 * getChildValue. Failures show a message box and return null or 0; the static credential fields
 * and the AmazonSite setting are shared by every request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Security.Cryptography;
using System.Net;
using System.Xml;
using System.Drawing;
using System.Text;

namespace MediaDB
{
  //	<summary>
  //	AmazonIF provides an interface to advanced amazon search features.
  //	</summary>
	internal class AmazonIF
	{
    /// <summary>
    /// Ordinal comparison sorts by UTF-16 code unit, so uppercase letters come before lowercase:
    /// "AWSAccessKeyId" precedes "AssociateTag" because 'W' (0x57) is below 's' (0x73). A
    /// culture-aware sort could order keys differently, and the signed string would then not match
    /// the canonical one.
    /// </summary>
    private class ParamComparer : IComparer<string>
		{
			public int Compare(string p1, string p2)
			{
				return string.CompareOrdinal(p1, p2);
			}
		}
		/// <summary>
		/// Sign reads these on every call; the access key and associate ID appear in the query,
		/// while the secret only keys the HMAC and is never written into the URL.
		/// </summary>
		public static string ourAccessKey = "YOUR_ACCESS_KEY";
		public static string ourSecretAccesKey = "YOUR_SECRET_ACCESS_KEY";
		/// <summary>
		/// Sent as the Version parameter by every find method.
		/// </summary>
		public static string ourAWSVersion = "2010-11-01";
		public static string ourAssociateID = "YOUR_ASSOCIATE_ID";

		/// <summary>
		/// Sign uses this host both in the signed text and in the URL, and both must be identical;
		/// the setting is read at each call.
		/// </summary>
		public static string theDestination() { return "ecs.amazonaws." + Properties.Settings.Default.AmazonSite; }
		/// <summary>
		/// Encodes a key or value so that the text placed in the URL is exactly the text that was
		/// signed.
		/// </summary>
		private static string PercentEncodeRfc3986(string str)
		{
			str = HttpUtility.UrlEncode(str, System.Text.Encoding.UTF8);
			// HttpUtility.UrlEncode leaves ' ( ) * ! unescaped, escapes ~ and writes a space as +, so
			// these are rewritten to match RFC 3986; the signature is computed over this exact text
			// and the service must rebuild the same string.
			str = str.Replace("'", "%27").Replace("(", "%28").Replace(")", "%29").Replace("*", "%2A").Replace("!", "%21").Replace("%7e", "~").Replace("+", "%20");

			StringBuilder sbuilder = new StringBuilder(str);

			// UrlEncode emits lowercase hex such as %2f or %c3%a9; the service expects %2F and
			// %C3%A9, so both hex digits after each % are raised.
			for (int i = 0; i < sbuilder.Length; i++)
			{
				if (sbuilder[i] == '%')
				{
					sbuilder[i + 1] = Char.ToUpper(sbuilder[i + 1]);
					sbuilder[i + 2] = Char.ToUpper(sbuilder[i + 2]);
				}
			}

			return sbuilder.ToString();
		}
		/// <summary>
		/// Copies the caller's parameters into an ordinally sorted dictionary, so the keys added
		/// here do not touch the caller's dictionary and overwrite any same-named caller entries.
		/// Returns the complete GET URL with its Signature parameter appended last.
		/// </summary>
		private static string Sign(IDictionary<string, string> request)
		{
			ParamComparer c = new ParamComparer();
			SortedDictionary<string, string> sortedRequest = new SortedDictionary<string, string>(request, c);

			sortedRequest["AWSAccessKeyId"] = ourAccessKey;
			sortedRequest["AssociateTag"] = ourAssociateID;

			DateTime now = DateTime.UtcNow;
			// UTC with a literal Z; a local time here would make the timestamp disagree with its Z
			// suffix. The invariant culture keeps ':' as the time separator and the Gregorian year.
			sortedRequest["Timestamp"] = now.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);

			string paramStr = null;

			if (sortedRequest.Count == 0)
			{
				paramStr = "";
			}
			else
			{
				StringBuilder builder = new StringBuilder();
				foreach (KeyValuePair<string, string> pair in sortedRequest)
				{
					builder.Append(PercentEncodeRfc3986(pair.Key));
					builder.Append("=");
					builder.Append(PercentEncodeRfc3986(pair.Value));
					builder.Append("&");
				}
				string temp = builder.ToString();
				// Trim the trailing "&"
				paramStr = temp.Substring(0, temp.Length - 1);
			}
			// The signed text is the method, host, path and encoded query joined by newlines; the
			// host, path and query must equal what goes into the URL built below.
			StringBuilder toSign = new StringBuilder();
			toSign.Append("GET")
				.Append("\n")
				.Append(theDestination())
				.Append("\n")
				.Append("/onca/xml")
				.Append("\n")
				.Append(paramStr);


			string stringToSign = toSign.ToString();
			byte[] toSignBytes = System.Text.Encoding.UTF8.GetBytes(stringToSign);

			// The HMAC is keyed with the UTF-8 bytes of the secret, and its Base64 output can
			// contain '+', '/' and '='. Those are encoded in the URL, for example '+' becomes %2b
			// from UrlEncode and then %2B after upper-casing.
			HMACSHA256 hmacSha256 = new HMACSHA256(System.Text.Encoding.UTF8.GetBytes(ourSecretAccesKey));
			byte[] sigBytes = hmacSha256.ComputeHash(toSignBytes);
			string signature = Convert.ToBase64String(sigBytes);

			// Finally we're ready to put the request together
			StringBuilder sb = new StringBuilder();
			sb.Append("http://")
				.Append(theDestination()).Append("/onca/xml") // HTTP Request uri
				.Append("?")
				.Append(paramStr) // Parameters
				.Append("&Signature=")
				.Append(PercentEncodeRfc3986(signature));

			return sb.ToString();
		}
		/// <summary>
		/// Runs an ItemLookup by ISBN in the Books index and returns a DVD when the item's Binding
		/// is "DVD", otherwise a Book; returns null after the message box on any failure.
		/// </summary>
		public static Media findMedia(string isbnNum)
		{
			IDictionary<string, string> request = new Dictionary<string, string>();

			request["Service"] = "AWSECommerceService";
			request["Version"] = ourAWSVersion;
			request["Operation"] = "ItemLookup";
			request["ItemId"] = isbnNum;
			request["ResponseGroup"] = "Small,Images,ItemAttributes";
			request["SearchIndex"] = "Books";
      request["IdType"] = "ISBN";

			string url = Sign(request);

			// Network and XML parse errors take the same error path as a missing item.
			try
			{
				WebClient wc = new WebClient();
				System.IO.Stream theStream = wc.OpenRead(url);

				System.IO.StreamReader reader = new System.IO.StreamReader(theStream);
				string xmlData = reader.ReadToEnd();
				reader.Close();

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(xmlData);

				XmlElement itemsElement = xmlDoc.DocumentElement;
				// XmlNodeList's indexer returns null when there is no match, so a reply without
				// Items fails with a NullReferenceException on the next line and lands in the
				// catch below.
				XmlElement searchNode = (XmlElement)itemsElement.GetElementsByTagName("Items")[0];

				XmlElement theItemNode = (XmlElement)searchNode.GetElementsByTagName("Item")[0];
				if (theItemNode == null)
					throw new Exception("No Item found");
				// getChildValue searches all descendants, so this finds the Binding inside
				// ItemAttributes.
				if (getChildValue("Binding", theItemNode) == "DVD")
					return createDVD(theItemNode);
				return createBook(theItemNode);
			}
			catch (Exception )
			{
				MessageBox.Show("Couldn't find Media with ASIN/ISBN:" + isbnNum, "Error searching Amazon", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return null;
		}
		/// <summary>
		/// Appends matches for one result page to the caller's list and returns the reported page
		/// count, or 0 on failure. If parsing fails partway through the loop, the items already
		/// added stay in the list.
		/// </summary>
		public static int findBooks(string title, int pageNum, MediaList<Book> results)
		{
			IDictionary<string, string> request = new Dictionary<string, string>();

			request["Service"] = "AWSECommerceService";
			request["Version"] = ourAWSVersion;
			request["Operation"] = "ItemSearch";
			// Sign encodes every value, so the title goes in as typed.
			request["Title"] = title;
			request["ResponseGroup"] = "Small,Images,ItemAttributes";
			request["SearchIndex"] = "Books";
			request["ItemPage"] = pageNum.ToString();

			string url = Sign(request);

			int totalPages = 1;
			try
			{
				WebClient wc = new WebClient();
				System.IO.Stream theStream = wc.OpenRead(url);

				System.IO.StreamReader reader = new System.IO.StreamReader(theStream);
				string xmlData = reader.ReadToEnd();
				reader.Close();

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(xmlData);

				XmlElement itemsElement = xmlDoc.DocumentElement;
				XmlElement searchNode = (XmlElement)itemsElement.GetElementsByTagName("Items")[0];
        // An empty or missing TotalPages skips parsing and keeps the count at 1; a non-empty value
        // that fails TryParse leaves totalPages at 0.
        string totalPagesString = getChildValue("TotalPages", searchNode);
        if (totalPagesString != null && totalPagesString.Length > 0)
        {
          int.TryParse(totalPagesString, out totalPages);
        }
				XmlNodeList theItemNodes = searchNode.GetElementsByTagName("Item");
				foreach (XmlNode theItem in theItemNodes)
				{
					results.Add(createBook((XmlElement)theItem));
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("Failed to extract book from Amazon. Error:\n" + e, "Error searching Amazon", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 0;
			}
			return totalPages;
		}
    /// <summary>
    /// Each property is set in its own try block, so a missing or malformed field leaves only that
    /// property unset. A missing element yields "", which makes Convert.ToInt32 and
    /// Convert.ToDateTime throw a FormatException.
    /// </summary>
    private static Book createBook(XmlElement itemNode)
    {
      Book b = new Book(getChildValue("ASIN", itemNode));
      XmlElement attrNode = (XmlElement)itemNode.GetElementsByTagName("ItemAttributes")[0];

      try { b.EAN = getChildValue("EAN", attrNode); }
      catch (Exception) { }

      try { b.NumPages = Convert.ToInt32(getChildValue("NumberOfPages", attrNode)); }
      catch (Exception) { }

      try { b.PubDate = Convert.ToDateTime(getChildValue("PublicationDate", attrNode)); }
      catch (Exception) { }

      try { b.Publisher = getChildValue("Publisher", attrNode); }
      catch (Exception) { }

      try { b.Title = getChildValue("Title", attrNode); }
      catch (Exception) { }

      try { b.Type = getChildValue("Binding", attrNode); }
      catch (Exception) { }

      try
      {
        XmlNodeList authorList = attrNode.GetElementsByTagName("Author");
        foreach (XmlNode theNode in authorList)
        {
          // An Author element with no text has a null FirstChild, so .Value throws and the catch
          // ends the loop; authors after it are not added.
          XmlText theText = (XmlText)theNode.FirstChild;
          b.AuthorList.Add(new StringWrapper(theText.Value));
        }
      }
      catch (Exception) { }

      try
      {
        // The cover image needs a second HTTP request; any failure there, including a missing
        // MediumImage, falls back to the NoImage resource.
        XmlElement imageSet = (XmlElement)itemNode.GetElementsByTagName("MediumImage")[0];
        WebClient web = new WebClient();
        b.Image = Image.FromStream(web.OpenRead(getChildValue("URL", imageSet)));
      }
      catch (Exception)
      {
        b.Image = Properties.Resources.NoImage;
      }
      return b;
    }
    /// <summary>
    /// Same flow as findBooks against the DVD index, except that any TotalPages parse failure gives
    /// a page count of 1.
    /// </summary>
    public static int findDVDs(string title, int pageNum, MediaList<DVD> results)
    {
      IDictionary<string, string> request = new Dictionary<string, string>();

      request["Service"] = "AWSECommerceService";
      request["Version"] = ourAWSVersion;
      request["Operation"] = "ItemSearch";
      request["Title"] = title;
      request["ResponseGroup"] = "Small,Images,ItemAttributes";
      request["SearchIndex"] = "DVD";
      request["ItemPage"] = pageNum.ToString();

      string url = Sign(request);
      int totalPages = 1;
      try
      {
        WebClient wc = new WebClient();
        System.IO.Stream theStream = wc.OpenRead(url);
        System.IO.StreamReader reader = new System.IO.StreamReader(theStream);
        string xmlData = reader.ReadToEnd();
        reader.Close();

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlData);

        XmlElement itemsElement = xmlDoc.DocumentElement;
        XmlElement theNode = (XmlElement)itemsElement.GetElementsByTagName("Items")[0];
        // With no TotalPages element the empty string fails to parse, and the page count is 1.
        if (!int.TryParse(getChildValue("TotalPages", theNode), out totalPages))
          totalPages = 1;
        XmlNodeList theItemList = theNode.GetElementsByTagName("Item");
        foreach (XmlNode theItem in theItemList)
        {
          results.Add(createDVD((XmlElement)theItem));
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("Failed to extract book from Amazon. Error:\n" + e, "Error searching Amazon", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return 0;
      }
      return totalPages;
    }
    /// <summary>
    /// Maps Studio to Publisher, TheatricalReleaseDate to PubDate and the Format elements to
    /// FeatureList, with the same per-field fallbacks as createBook.
    /// </summary>
    private static DVD createDVD(XmlElement itemNode)
    {
      DVD d = new DVD(getChildValue("ASIN", itemNode));
      XmlElement attrNode = (XmlElement)itemNode.GetElementsByTagName("ItemAttributes")[0];

      try { d.Rating = getChildValue("AudienceRating", attrNode); }
      catch (Exception) { }

      try { d.PubDate = Convert.ToDateTime(getChildValue("TheatricalReleaseDate", attrNode)); }
      catch (Exception) { }

      try { d.Publisher = getChildValue("Studio", attrNode); }
      catch (Exception) { }

      try { d.Title = getChildValue("Title", attrNode); }
      catch (Exception) { }

      try { d.Runtime = getChildValue("RunningTime", attrNode); }
      catch (Exception) { }

      try
      {
        // As with authors, an empty element stops the loop and drops the entries that follow it;
        // the Actor and Format loops behave the same way.
        XmlNodeList theList = attrNode.GetElementsByTagName("Director");
        foreach (XmlNode theNode in theList)
        {
          XmlText theStr = (XmlText)theNode.FirstChild;
          d.DirectorList.Add(new StringWrapper(theStr.Value));
        }
      }
      catch (Exception) { }

      try
      {
        XmlNodeList theList = attrNode.GetElementsByTagName("Actor");
        foreach (XmlNode theNode in theList)
        {
          XmlText theStr = (XmlText)theNode.FirstChild;
          d.ActorList.Add(new StringWrapper(theStr.Value));
        }
      }
      catch (Exception) { }

      try
      {
        XmlNodeList theList = attrNode.GetElementsByTagName("Format");
        foreach (XmlNode theNode in theList)
        {
          XmlText theStr = (XmlText)theNode.FirstChild;
          d.FeatureList.Add(new StringWrapper(theStr.Value));
        }
      }
      catch (Exception) { }

      try
      {
        XmlElement imageSet = (XmlElement)itemNode.GetElementsByTagName("MediumImage")[0];
        WebClient web = new WebClient();
        d.Image = Image.FromStream(web.OpenRead(getChildValue("URL", imageSet)));
      }
      catch (Exception)
      {
        d.Image = Properties.Resources.NoImage;
      }
      return d;
    }
		/// <summary>
		/// Returns the text of the first descendant with that name in document order, or "" when
		/// there is none. An empty element has a null FirstChild, so .Value throws, and a non-text
		/// first child makes the cast throw; the callers' try blocks rely on catching these
		/// exceptions.
		/// </summary>
		public static string getChildValue(string elementName, XmlElement node)
		{
			XmlNodeList nodeList = node.GetElementsByTagName(elementName);
			if (nodeList.Count == 0)
				return "";
			XmlText textNode = (XmlText)nodeList[0].FirstChild;
			return textNode.Value;
		}
	}
}
