/*
 * Drives Form1 through Window and checks three things: the file box defaults from the model
 * folder, the file dialog's chosen name lands in the box, and the website link starts a program.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExportImport.Tests
{
    public class WindowTests
    {
        [Fact]
        public void FileBoxHoldsTheDefaultFileOfTheOpenModel()
        {
            string folder = Window.NewFolder();
            // The expected path joins the folder with a backslash literal. A null model folder
            // leaves the box empty.
            Assert.Equal(folder + @"\ImportExport.xml", new Window(folder).FileBox);
            Assert.Equal("", new Window(null).FileBox);
        }

        [Fact]
        public void FileDialogOpensInTheFolderOfTheBoxAndPutsTheChosenFileThere()
        {
            string folder = Window.NewFolder();
            Window window = new Window(folder);
            window.FileBox = Path.Combine(folder, "old.xml");
            // Runs from the timer in Window.Click once the dialog that button3 opens is showing.
            window.OnDialog = dialog =>
            {
                // Types a name into "File name:" and presses Open, as a person would.
                dialog.Controls.OfType<ComboBox>().Single(c => c.Text == "ImportExport").Text = "chosen.xml";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            };
            window.Click("button3");
            // The chosen name is expected in the folder of the old file in the box.
            Assert.Equal(Path.Combine(folder, "chosen.xml"), window.FileBox);
        }

        [Fact]
        public void WebsiteLinkStartsTheSite()
        {
            // Mono runs a URL as a program found on PATH: this one records that it was started.
            string bin = Window.NewFolder();
            string opened = Path.Combine(bin, "opened");
            // The script lies at bin/http:/ plus the host name. The script writes its own $0 to
            // the "opened" file.
            Directory.CreateDirectory(Path.Combine(bin, "http:"));
            string site = Path.Combine(bin, "http:", "pellerio.com");
            File.WriteAllText(site, "#!/bin/sh\necho \"$0\" > " + opened + "\n");
            // Made executable so it can be started as a program.
            System.Diagnostics.Process.Start("chmod", "+x " + site).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The bin folder is prepended with ':' so it is searched before the rest of PATH.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                new Window(null).Click("linkLabel1");
                // The program starts asynchronously, so this polls up to 100 times at 50 ms, about
                // 5 seconds.
                for (int i = 0; i < 100 && !File.Exists(opened); i++)
                    System.Threading.Thread.Sleep(50);
                Assert.EndsWith("pellerio.com", File.ReadAllText(opened).Trim());
            }
            finally
            {
                // Restored even when the assertion fails, since tests share this process's
                // environment.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
