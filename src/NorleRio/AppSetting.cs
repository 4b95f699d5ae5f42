/*
 * Writes the application-scoped values of a settings object back into the executable's
 * configuration file. SaveSettings opens the configuration for the executing assembly and makes
 * sure it has an applicationSettings group. It then makes sure that group has a section named
 * after the settings context's group name. It fills that section with one element for each
 * property that lacks a user-scoped attribute. newElement turns each property's current value into
 * the string or XML fragment that the section stores. Any failure during saving is shown in a
 * message box instead of being thrown.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Configuration;
using System.Xml.Serialization;

namespace NorleRio
{
    internal static class AppSetting
    {
        /// <summary>
        /// Builds one stored setting: the value text goes inside a "value" element, as markup for
        /// XML-serialized properties and as plain text for all others.
        /// </summary>
        private static SettingElement newElement(SettingsProperty pv, ApplicationSettingsBase appSettings)
        {
            SettingElement element = new SettingElement(pv.Name, pv.SerializeAs);
            XmlDocument doc = new XmlDocument();
            XmlElement e = doc.CreateElement("value");

            string strTemp = string.Empty;

            // A null current value falls back to the property's declared default, converted with
            // Convert.ToString.
            if (appSettings[pv.Name] == null) 
                strTemp = Convert.ToString(pv.DefaultValue);
            else
                if (pv.SerializeAs == SettingsSerializeAs.Xml)
                {
                    XmlSerializer xms = new XmlSerializer(appSettings[pv.Name].GetType());
                    TextWriter txw = new StringWriter();
                    xms.Serialize(txw, appSettings[pv.Name]);
                    strTemp = txw.ToString();
                }
                else 
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(appSettings[pv.Name].GetType());
                    strTemp = tc.ConvertToString(appSettings[pv.Name]);
                }

            if (pv.SerializeAs == SettingsSerializeAs.Xml)
            {
                // XmlSerializer output begins with an XML declaration, which cannot sit inside
                // InnerXml; for example "<?xml ...?><int>5</int>" keeps only "<int>5</int>".
                int declarationEnd = strTemp.IndexOf("?>");
                if (declarationEnd > 0) strTemp = strTemp.Substring(declarationEnd+2);
                e.InnerXml = strTemp;
            }
            else
                e.InnerText = strTemp;
            SettingValueElement val = new SettingValueElement();
            val.ValueXml = e;
            element.Value = val;
            return element;
        }
        
        
        public static void SaveSettings(ApplicationSettingsBase appSettings)
        {
            try
            {
                // The file opened is the configuration that belongs to the executing assembly, so
                // where it is saved follows that assembly's location.
                string AppPath = Assembly.GetExecutingAssembly().Location;
                Configuration cc = ConfigurationManager.OpenExeConfiguration(AppPath);
                ConfigurationSectionGroup csg= cc.SectionGroups["applicationSettings"];
                if (csg == null)
                {
                    cc.SectionGroups.Add("applicationSettings", new ApplicationSettingsGroup());
                    csg= cc.SectionGroups["applicationSettings"];
                }
                if (csg.Sections[appSettings.Context["GroupName"].ToString()] == null)
                {
                    ClientSettingsSection newSection = new ClientSettingsSection();
                    foreach (SettingsProperty pv in appSettings.Properties)
                        if (!pv.Attributes.ContainsValue(new UserScopedSettingAttribute()))
                            newSection.Settings.Add(newElement(pv, appSettings));
                    // A group without this class's section gets one named after the settings
                    // context's group name.
                    csg.Sections.Add(appSettings.Context["GroupName"].ToString(), newSection);
                }
                else
                    foreach (ConfigurationSection cs in csg.Sections)
                    {
                        // Sections that are not client settings sections, or belong to another
                        // settings class, are left untouched.
                        if (cs as ClientSettingsSection == null || cs.SectionInformation.Name != appSettings.Context["GroupName"].ToString()) continue;
                        // The section is cleared and refilled, so its whole contents are replaced
                        // by the current values.
                        ClientSettingsSection section = (ClientSettingsSection)cs;
                        section.Settings.Clear();
                        foreach (SettingsProperty pv in appSettings.Properties)
                            if (!pv.Attributes.ContainsValue(new UserScopedSettingAttribute()))
                                section.Settings.Add(newElement(pv, appSettings));
                    }
                // Full mode writes every property of the sections, not only the ones that changed.
                cc.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception ex)
            {
                // The error is only shown to the user, so the caller is not told the save failed,
                // and nothing is written if the failure comes before Save.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
