/*
 * Points the help viewer variable at a shell script that writes its first argument to a log, then
 * opens Help > Contents. It checks the argument passed, and that the help file beside the program
 * starts with the ITSF signature.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace MediaDB.Tests
{
    public class HelpTests
    {
        [Fact]
        public void ContentsStartsTheHelpViewerOnTheChmBesideTheProgram()
        {
            string log = Ui.TempFile("viewer.log");
            string viewer = Ui.TempFile("viewer.sh");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            TopLevel top = Ui.Start("");
            Ui.Call(top, "onHelpContents");
            // The viewer runs as its own process, so the log is polled up to 50 times at 100 ms
            // each, five seconds in all.
            for (int i = 0; i < 50 && !File.Exists(log); i++)
                Thread.Sleep(100);
            Assert.Equal("file:MediaDB.chm", File.ReadAllText(log).Trim());
            string chm = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MediaDB.chm");
            Assert.Equal("ITSF", File.ReadAllText(chm).Substring(0, 4));
            top.Dispose();
        }
    }
}
