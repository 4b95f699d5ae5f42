/*
 * Drives the form end to end: it edits the shared settings, clicks Save, then reads the exe config
 * back by XPath to check the values, that another settings section survives and that a null value
 * is saved as its default.
 */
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
        private static string SavedValue(string path, string name, string section = "ObraFen.Properties.Settings")
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // Assert.Single fails when the setting is absent or repeated, so each check also
            // proves that exactly one value exists.
            return Assert.Single(doc.SelectNodes("/configuration/applicationSettings/" + section + "/setting[@name='" + name + "']/value").Cast<XmlNode>()).InnerText;
        }

        [Fact]
        public void SaveWritesTheSettingsIntoTheExeConfigAndLaterSavesReplaceThem()
        {
            string path = typeof(frmMain).Assembly.Location + ".config";
            // Deleting first makes the initial save create the file afresh.
            File.Delete(path);
            using (frmMain form = new frmMain())
            {
                // PerformClick only clicks a button that can be selected, which needs the form
                // shown.
                form.Show();
                Settings.Default.PortName = "COM7";
                Settings.Default.BaudRate = 115200;
                Button btnSave = (Button)form.Controls["btnSave"];
                btnSave.PerformClick();
                Assert.Equal("COM7", SavedValue(path, "PortName"));
                Assert.Equal("115200", SavedValue(path, "BaudRate"));

                // Another settings class's section is left as it is.
                File.WriteAllText(path, File.ReadAllText(path).Replace("ObraFen.Properties.Settings", "Other.Settings"));
                Settings.Default.PortName = "COM8";
                btnSave.PerformClick();
                Assert.Equal("COM8", SavedValue(path, "PortName"));
                Assert.Equal("COM7", SavedValue(path, "PortName", "Other.Settings"));

                Settings.Default.PortName = null;
                btnSave.PerformClick();
                Assert.Equal("COM1", SavedValue(path, "PortName"));
            }
        }
    }
}
