using System.IO;
using System.Windows.Forms;
using System.Xml;
using ObraFen.Properties;
using Xunit;

namespace ObraFen.Tests
{
    public class frmMainTests
    {
        private static string SavedValue(string path, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc.SelectSingleNode("/configuration/applicationSettings/ObraFen.Properties.Settings/setting[@name='" + name + "']/value").InnerText;
        }

        [Fact]
        public void SaveWritesTheSettingsIntoTheExeConfig()
        {
            string path = typeof(frmMain).Assembly.Location + ".config";
            File.Delete(path);
            using (frmMain form = new frmMain())
            {
                form.Show();
                Settings.Default.PortName = "COM7";
                Settings.Default.BaudRate = 115200;
                ((Button)form.Controls["btnSave"]).PerformClick();
                Assert.Equal("COM7", SavedValue(path, "PortName"));
                Assert.Equal("115200", SavedValue(path, "BaudRate"));
            }
        }
    }
}
