using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace MediaDB
{
    /// <summary>
    /// Text conversions for the CSV and HTML exports.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// Quotes a field as a spreadsheet writes it, doubling any quote inside: a "b" becomes
        /// "a ""b""".
        /// </summary>
        public static string toExcelFormat(string value)
        {
            if (value == null)
                value = "";
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The names go in one cell, joined by commas, which loadCSV splits again.
        /// </summary>
        public static string toExcelFormat(List<StringWrapper> list)
        {
            return toExcelFormat(joinNames(list, ","));
        }

        public static string toHTMLFormat(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }

        /// <summary>
        /// The names are put one under another in the cell.
        /// </summary>
        public static string toHTMLFormat(List<StringWrapper> list)
        {
            return toHTMLFormat(joinNames(list, "\n")).Replace("\n", "<br/>");
        }

        /// <summary>
        /// Splits one line written by dumpCSV, or by a spreadsheet, into its fields. Quoted fields
        /// may hold commas and doubled quotes; the quotes themselves are dropped.
        /// </summary>
        public static string[] parseExcelLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"')
                        field.Append(line[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        private static string joinNames(List<StringWrapper> list, string separator)
        {
            List<string> names = new List<string>();
            foreach (StringWrapper wrapper in list)
                names.Add(wrapper.Name);
            return String.Join(separator, names.ToArray());
        }
    }
}
