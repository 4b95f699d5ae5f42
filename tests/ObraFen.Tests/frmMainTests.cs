using System.IO;
using System.Linq;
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
            return Assert.Single(doc.SelectNodes("/configuration/applicationSettings/ObraFen.Properties.Settings/setting[@name='" + name + "']/value").Cast<XmlNode>()).InnerText;
        }

        [Fact]
        public void SaveWritesTheSettingsIntoTheExeConfigAndLaterSavesReplaceThem()
        {
            string path = typeof(frmMain).Assembly.Location + ".config";
            File.Delete(path);
            using (frmMain form = new frmMain())
            {
                form.Show();
                Settings.Default.PortName = "COM7";
                Settings.Default.BaudRate = 115200;
                Button btnSave = (Button)form.Controls["btnSave"];
                btnSave.PerformClick();
                Assert.Equal("COM7", SavedValue(path, "PortName"));
                Assert.Equal("115200", SavedValue(path, "BaudRate"));

                Settings.Default.PortName = "COM8";
                btnSave.PerformClick();
                Assert.Equal("COM8", SavedValue(path, "PortName"));

                Settings.Default.PortName = null;
                btnSave.PerformClick();
                Assert.Equal("COM1", SavedValue(path, "PortName"));
            }
        }
    }
}
