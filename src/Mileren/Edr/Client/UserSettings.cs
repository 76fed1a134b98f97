/*
 * Keeps per-user settings in one XML file beside the application, whose path is found via Globals
 * on first use of the class, and exposes them as section and parameter string pairs. Load must run
 * before the indexer or Save, because the XML document exists only after Load.
 */
using System;
using System.IO;
using System.Xml;
using Mileren.Edr.Client.IsXMLRegister;
using System.Windows.Forms;

namespace Mileren.Edr.Client
{
    public static class UserSettings
    {
        private const string settingsFileName = "user_settings.xml";
        private static string settingsFileFullName;

        static UserSettings()
        {
            settingsFileFullName = Path.Combine(Globals.GetLocationFromRegistry(), settingsFileName);
            sHolder = new SettingsHolder();
        }

        public static string SettingsFile
        {
            get
            {
                return settingsFileFullName;
            }
        }

        private static SettingsHolder sHolder;

        public static SettingsHolder Settings
        {
            get
            {
                return sHolder;
            }
        }

        public static void Load()
        {
            sHolder.Load(SettingsFile);
        }

        public static void Save()
        {
            sHolder.Save(SettingsFile);
        }

        public class SettingsHolder
        {
            private XmlDocument xDoc;
            private UtilsXMLRegister xmlRegister;

            internal SettingsHolder()
            {
                xmlRegister = new UtilsXMLRegister();
            }

            internal void Load(string fileName)
            {
                xDoc = new XmlDocument();
                // With no resolver, the loaded file cannot pull in external resources such as
                // DTDs.
                xDoc.XmlResolver = null;
                // Existence is checked on SettingsFile, the same path UserSettings.Load passes in.
                // A missing file leaves an empty document.
                if (File.Exists(SettingsFile))
                    xDoc.Load(fileName);
                // An empty document gets a User_Settings root, so later writes have a parent
                // element.
                if (xDoc.DocumentElement == null)
                {
                    xDoc.AppendChild(xDoc.CreateElement("User_Settings"));
                }
            }

            internal void Save(string fileName)
            {
                xDoc.Save(fileName);
            }

            public string this[string section, string parameter]
            {
                get
                {
                    // An absent entry reads as String.Empty. Changes made through the setter are
                    // written to disk only by Save.
                    if (!xmlRegister.ConfigValueExists(xDoc, section, parameter))
                        return String.Empty;
                    return xmlRegister.GetConfigValue(xDoc, section, parameter);
                }
                set
                {
                    xmlRegister.SetConfigValue(xDoc, section, parameter, value, false);
                }

            }
        }
    }
}
