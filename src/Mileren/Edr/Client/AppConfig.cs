/*
 * Holds the client's settings as an in-memory DataSet read from Client.exe.config in the current
 * directory, plus an install flavour read from app_conf.xml at the location
 * Globals.GetLocationFromRegistry returns. GetRow looks up named keys in the appSettings child
 * table, and GetProperty/SetProperty read or write them. The typed properties wrap these two
 * methods, and the proxy password passes through CryptoHelper. Changes stay in memory until
 * SaveSettings writes the whole DataSet back. Instance creates one shared object on first access,
 * and Reload drops it so the next access re-reads both files.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using CryptoTools;
using System.Data;
using Mileren.Edr.Client.IsXMLRegister;

namespace Mileren.Edr.Client
{
    public class AppConfig
    {
        /// <summary>
        /// Key names of the appSettings rows; SetDefaults writes the matching Default constants
        /// under them.
        /// </summary>
        public const string serviceName = "EdrRkService";
        public const string proxyServer = "ProxyServer";
        public const string proxyUserName = "ProxyUserName";
        public const string proxyUserPassword = "ProxyUserPassword";
        public const string proxyServerPort = "ProxyServerPort";
        public const string serverCertPath = "ServerCertPath";
        public const string certUpdateURL = "CertUpdateURL";
        public const string serviceNameDefault = "http://reports.example/EdrRkService/EdrRkService.asmx";
        public const string proxyServerDefault = "";
        public const string proxyServerPortDefault = "";
        private const string tableName = "appSettings";
        private const string envFileName = "app_conf.xml";
        private const string domainUserName = "%domainuser%";
        private const string appConfig = "Client.exe.config";
        private const string nameFinReport = "АРМ Внесення фінансової звітності ЄДР";
        private const string nameRegCard = "Реєстраційні картки ЄДР";
        private const string cValue = "value";
        private readonly DataSet dsXml;
        private readonly string filePath;
        private static AppConfig _inst;
        private string envUserName;
        //загружается из служебного файла, расположенного рядом с ислолняемым
        private string envVersion = "light";
        private AppConfig()
        {
            // The install location and the file name are joined by plain concatenation, so the
            // location must end with a path separator.
            loadEnvironment(Globals.GetLocationFromRegistry() + envFileName);
            // Unlike app_conf.xml, the settings file is taken from the current working directory,
            // not the install location.
            filePath = Path.Combine(Environment.CurrentDirectory, appConfig);

            dsXml = new DataSet();
            LoadSettings();
        }

        public void LoadSettings()
        {
            // Clear empties the rows first, so a repeated call replaces the settings instead of
            // appending a second copy of every row.
            dsXml.Clear();
            dsXml.ReadXml(filePath);
        }

        /// <summary>
        /// Edits only keys that already exist in the file, since SetProperty skips missing ones,
        /// and nothing is written to disk until SaveSettings.
        /// </summary>
        public void SetDefaults()
        {
            SetProperty(serviceName, serviceNameDefault);
            SetProperty(proxyServer, proxyServerDefault);
            SetProperty(proxyServerPort, proxyServerPortDefault);
            SetProperty(proxyUserName, "");
            SetProperty(proxyUserPassword, "");
            SetProperty(proxyUserName, "");
            SetProperty(serverCertPath, "");
            SetProperty(certUpdateURL, "");
        }

        public string ServiceName
        {
            get { return GetProperty(serviceName); }
            set { SetProperty(serviceName, value); }
        }


        public string ProxyServer
        {
            get { return GetProperty(proxyServer); }
            set { SetProperty(proxyServer, value); }
        }

        public string ProxyServerPort
        {
            get { return GetProperty(proxyServerPort); }
            set { SetProperty(proxyServerPort, value); }
        }

        public string ProxyUserName
        {
            get { return GetProperty(proxyUserName); }
            set { SetProperty(proxyUserName, value); }
        }

        public string ProxyUserPassword
        {
            get {
                try {
                    // The stored value is expected to be encrypted; if decryption throws, the raw
                    // stored text is returned as the password.
                    return CryptoHelper.Instance.DecryptString(GetProperty(proxyUserPassword));
                }
                catch { 
                    return GetProperty(proxyUserPassword);
                }
            }
            // The value is encrypted before it reaches the settings row.
            set { SetProperty(proxyUserPassword, CryptoHelper.Instance.EncryptString(value)); }
        }
        public string ServerCertPath
        {
            get { return GetProperty(serverCertPath); }
            set { SetProperty(serverCertPath, value); }
        }
        public string CertUpdateURL
        {
            get { return GetProperty(certUpdateURL); }
            set { SetProperty(certUpdateURL, value); }
        }
        public static AppConfig Instance
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new AppConfig();
                }
                return _inst;
            }
        }

        /// <summary>
        /// reload instance
        /// </summary>
        public static void Reload()
        {
            // Existing references keep the old object; only the next Instance access builds a new
            // one and re-reads both files.
            _inst = null;
        }

        public string EnvUserName
        {
            get
            {               
                // A stored value of %domainuser%, compared case-insensitively, stands for the
                // Windows user currently logged on.
                if (string.Compare(envUserName, domainUserName, true) == 0)
                {
                    return SystemInformation.UserName;
                }
                return envUserName;
            }
        }
        
        /// <summary>
        /// вид инсталяции: реги, или же реги и фин отчеты
        /// </summary>
        public string EnvVersion
        {
            get
            {
                return envVersion;
            }
        }
        private enum InstalOption
        {
            card
        }
        /// <summary>
        /// Имя приложения
        /// </summary>
        public string AppName { get {
            // Only the environment version "card" selects the registration-card name; everything
            // else, including the default "light", gets the financial-report name.
            if (EnvVersion == InstalOption.card.ToString())
            {
                return nameRegCard;
            }
            return nameFinReport;
        } }

        /// <summary>
        /// О программе
        /// </summary>
        public string About
        {
            get {
                return String.Format(AppName + "\r\nВерсія: {0}", Globals.AppVersion4);
            }
        }
        /// <summary>
        /// Название с номером версии
        /// </summary>
        public string AppTitle
        {
            get
            {
                return String.Format(AppName + " ({0})", Globals.AppVersion4);
            }
        }

        public bool IfRegCard
        {
            get { return EnvVersion == InstalOption.card.ToString(); }
        }
        private void loadEnvironment(string AenvFileName)
        {
            if (string.IsNullOrEmpty(AenvFileName))
            {
                return;
            }
            XmlDocument AenvXml = new XmlDocument();
            if (File.Exists(AenvFileName))
            {
                AenvXml.Load(AenvFileName);
                UtilsXMLRegister accessor = new UtilsXMLRegister();
                envVersion = accessor.GetConfigValue(AenvXml, "config_info", "version");
            }
        }

        public DataTable AppSettings
        {
            get
            {
                // ReadXml puts the nested key/value rows of the appSettings element in a separate
                // table linked by a relation, so the settings are the child table of its first
                // relation; null when the file has no appSettings element.
                if (dsXml.Tables[tableName] == null)
                {
                    return null;
                }
                return dsXml.Tables[tableName].ChildRelations[0].ChildTable;
            }
        }

        private DataRow GetRow(string section)
        {
            // When several rows share a key, only the first is used; AppSettings must not be null
            // here.
            DataRow[] dr = AppSettings.Select(String.Format("key = '{0}'", section));
            if (dr.Length == 0)
            {
                return null;
            }

            return dr[0];
        }

        private string GetProperty(string section)
        {
            if (GetRow(section) == null)
            {
                return null;
            }
            // Returns null both for a missing key and when the table has no value column;
            // otherwise the cell is converted with ToString.
            if (GetRow(section).Table != null && !GetRow(section).Table.Columns.Contains(cValue))
            {
                return null;
            }

            return GetRow(section)[cValue].ToString();
        }

        private void SetProperty(string section, string value)
        {
            // A key absent from the file is ignored; SetProperty never adds rows.
            if (GetRow(section) != null)
            {
                GetRow(section)[cValue] = value;
            }
        }

        public void SaveSettings()
        {
            // Reading and reassigning the password re-runs the setter, so a value that could not
            // be decrypted (kept as plain text) is written back encrypted.
            ProxyUserPassword = ProxyUserPassword;
            // Drops a name column from the settings table, if ReadXml inferred one, so it is not
            // written to the file.
            if (dsXml.Tables[tableName].ChildRelations[0].ChildTable.Columns.Contains("name"))
            {
                dsXml.Tables[tableName].ChildRelations[0].ChildTable.Columns.Remove("name");
            }
            // Commits all pending row edits before the write.
            dsXml.AcceptChanges();
            FileAttributes fileAttributes = File.GetAttributes(filePath);
            try
            {
                // A read-only file is made writable by replacing its attributes with Archive for
                // the duration of the write.
                if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(filePath, FileAttributes.Archive);
                }
                dsXml.WriteXml(filePath);
            }
            finally
            {
                // Restores the original attributes, including ReadOnly, even when WriteXml throws.
                File.SetAttributes(filePath, fileAttributes);
            }
        }
    }
}
