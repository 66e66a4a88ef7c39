using System.IO;
using Xunit;

namespace ExportImport.Tests
{
    public class StartTests
    {
        [Fact]
        public void FileBoxHoldsTheDefaultFileOfTheOpenModel()
        {
            string folder = Window.NewFolder();
            Assert.Equal(folder + @"\ImportExport.xml", new Window(folder).FileBox);
            Assert.Equal("", new Window(null).FileBox);
        }
    }
}
