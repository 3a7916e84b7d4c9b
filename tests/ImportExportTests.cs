/*
 * Sends the shared samples through CSV export and back through import, checks the per-kind HTML
 * exports in two layouts, and exercises the quoted-field line parser. Each export takes its file
 * from Ui.AnswerFile, queued before the export call, and also writes pictures into a pics folder
 * beside that file.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    public class ImportExportTests
    {
        [Fact]
        public void CsvExportImportsAgainWithPictures()
        {
            string csv = Ui.TempFile("export.csv");
            TopLevel top = Ui.Start("");
            FileTests.AddSamples();
            Ui.Call(top, "onSearchBoxChange");
            Ui.AnswerFile(csv);
            Ui.Call(top, "OnExport");
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(csv), "pics", "0441172717.jpg")));

            Ui.Call(top, "OnNewCollection");
            // OK and then the CSV path are queued for the message box and file dialog that
            // OnImport asks for. Afterwards all three samples count as new and the collection is
            // marked changed.
            Ui.AnswerMessage(DialogResult.OK);
            Ui.AnswerFile(csv);
            Ui.Call(top, "OnImport");
            FileTests.AssertSamples();
            Assert.True(top.Changed);
            Assert.Equal(3, Media.ourNewMedia.Count);
            Assert.Equal("1 book(s), 1 DVD(s), 1 Games(s).", top.StatusText);
            top.Dispose();
        }

        [Fact]
        public void HtmlExportsWriteOneTablePerKind()
        {
            string html = Ui.TempFile("export.html");
            TopLevel top = Ui.Start("");
            FileTests.AddSamples();
            Ui.Call(top, "onSearchBoxChange");
            Ui.AnswerFile(html, 2);
            Ui.Call(top, "OnExport");
            // Stripping ".html" (5 characters) gives the root, and each kind is written to the
            // root plus _Books, _DVDs or _Games and .html.
            string root = html.Substring(0, html.Length - 5);
            string books = File.ReadAllText(root + "_Books.html");
            // Quotes are escaped as &quot;, several authors share one cell joined by <br/>, and
            // this layout leaves out the EAN.
            Assert.Contains("<td>Dune, &quot;the&quot; novel</td>", books);
            Assert.Contains("<td>Frank Herbert<br/>Brian Herbert</td>", books);
            Assert.DoesNotContain("9780441172719", books);
            Assert.Contains("<td>The Matrix</td>", File.ReadAllText(root + "_DVDs.html"));
            Assert.Contains("Settlers", File.ReadAllText(root + "_Games.html"));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(html), "pics", "13.jpg")));

            // HTML Export is the full layout, with the EAN.
            Ui.AnswerFile(html, 3);
            Ui.Call(top, "OnExport");
            Assert.Contains("<td>9780441172719</td>", File.ReadAllText(root + "_Books.html"));
            top.Dispose();
        }

        [Fact]
        public void ParseExcelLineReadsQuotedCommasAndDoubledQuotes()
        {
            // Quoted fields may hold commas, a doubled quote becomes one quote, and two commas in
            // a row give an empty field.
            Assert.Equal(new[] { "book", "a, b", "say \"hi\"", "", "x" },
                StringUtil.parseExcelLine("\"book\",\"a, b\",\"say \"\"hi\"\"\",,x"));
            Assert.Equal(new[] { "0441172717" }, StringUtil.parseExcelLine("0441172717"));
            // The list of two wrappers is written as a single field, so the joined line parses
            // back into two fields, the second still "A,B".
            string line = StringUtil.toExcelFormat("one \"two\", three") + "," + StringUtil.toExcelFormat(new System.Collections.Generic.List<StringWrapper> { new StringWrapper("A"), new StringWrapper("B") });
            Assert.Equal(new[] { "one \"two\", three", "A,B" }, StringUtil.parseExcelLine(line));
        }
    }
}
