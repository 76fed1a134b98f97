/*
 * Process-wide settings. The code resolves the install folder from the registry or the executable
 * location, and resolves a configuration folder from a command-line argument. It also reads
 * version strings lazily and caches them, and holds log file constants. InitGlobals builds the
 * data object file path by appending to the install folder, so that folder must end with a
 * separator, as the executable-based path does. The registry is read only at design time or when
 * IsNUnitRunned has been set to true.
 */
using System;
using System.IO;
using Mileren.Edr.Client.VersionUtils;
using Mileren.MELREZA.Common;
using Microsoft.Win32;

namespace Mileren.Edr.Client
{
    public static class Globals
    {
        private const string PathRegistry = @"Software\edrRkClient";

        /// <summary>
        /// When true, GetLocationFromRegistry reads the registry location, just as it does in
        /// design mode.
        /// </summary>
        public static bool IsNUnitRunned
        {
            get { return isNUnitRunned; }
            set { isNUnitRunned = value; }
        }

        private static bool isNUnitRunned = false;

        public static string GetLocationFromRegistry()
        {
            string loginDir = "";
            // At normal run time this block is skipped and the folder of the running executable is
            // used. The registry value applies only in design mode or when IsNUnitRunned is set.
            if (
                DesignerDetector.IsComponentInDesignMode(null) || IsNUnitRunned
                )
            {
                using (RegistryKey local = Registry.CurrentUser.OpenSubKey(PathRegistry, false))
                {
                    if (local != null)
                    {
                        loginDir = (string)local.GetValue("Location", "");
                        local.Close();
                    }
                }
            }
            // A missing key or an empty Location value falls back to this path. The appended
            // backslash lets callers concatenate file names directly, while a registry value is
            // returned exactly as stored.
            if (String.IsNullOrEmpty(loginDir))
                loginDir = Path.GetDirectoryName(
                    Path.GetFullPath(System.Windows.Forms.Application.ExecutablePath)) + "\\";
            return loginDir;
        }
        
        
        /// <summary>
        /// Номер текущей версии п.о. ЕГРЮЛ.
        /// </summary>
        public static string AppVersion3
        {
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
            get
            {
                // The first read of any version property fills verInfo once; later reads reuse the
                // cached strings.
                if (verInfo == null)
                    verInfo = getVersion();
                return verInfo.appVersion3;
            }
        }

        /// <summary>
        /// Номер текущей версии п.о. ЕГРЮЛ.
        /// </summary>
        public static string AppVersion4
        {
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
            get
            {
                if (verInfo == null)
                    verInfo = getVersion();
                return verInfo.appVersion4;
            }
        }

        /// <summary>
        /// Номер используемой версии CLR.
        /// </summary>
        public static string ClrVersion
        {
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
            get
            {
                if (verInfo == null)
                    verInfo = getVersion();
                return verInfo.clrVersion;
            }
        }

        private const string versionFileName = @"proj_ver.xml";


        private class versionInfo
        {
            internal String clrVersion;
            internal String appVersion3;
            internal String appVersion4;
        }

        private static versionInfo verInfo;


        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        private static versionInfo getVersion()
        {
            versionInfo info = new versionInfo();
            Type thisType = typeof(Globals);

            info.clrVersion = thisType.Assembly.ManifestModule.Assembly.ImageRuntimeVersion;
            // Both version strings come from proj_ver.xml in the install folder, and differ only
            // in the boolean passed to CheckProjectComponentVersion.
            info.appVersion3 = VersionCheck.CheckProjectComponentVersion(versionFileName, GetLocationFromRegistry(),
                                                                         true);
            info.appVersion4 = VersionCheck.CheckProjectComponentVersion(versionFileName, GetLocationFromRegistry(), false);
            return info;
        }

        /// <summary>
        /// Возвращает путь стабин для сервиса до файлов конфигурации
        /// </summary>
        /// <param name="param">Параметр, переданый с командной строки</param>
        /// <returns>Файл конфигурации: полный или относительный</returns>
        public static string GetLocationFromParam(string param)
        {
            // An argument that names an existing directory wins and is returned as an absolute
            // path.
            if (Directory.Exists(param))
                return Path.GetFullPath(param);
            
            string fileName = Path.GetDirectoryName(
                    Path.GetFullPath(System.Windows.Forms.Application.ExecutablePath)) + "\\" + param;
            
            // If the argument is empty, or is not a subfolder of the executable's folder, the
            // Files folder beside the executable is tried. When that folder is also missing, the
            // Files path is still returned. Example: with the executable in C:\App and no folder
            // named conf, the argument conf returns C:\App\Files whether or not that folder
            // exists.
            if (string.IsNullOrEmpty(param) || !Directory.Exists(fileName))
            {
                fileName = Path.GetDirectoryName(
                    Path.GetFullPath(System.Windows.Forms.Application.ExecutablePath)) + "\\" + "Files";
                
                if (Directory.Exists(fileName))
                    return fileName;
            }
            return fileName;
        }

        private const string appName = "edrClient";

        public static string AppName
        {
            get { return appName; }
        }


        public enum LoggingType
        {
            MainAndBackupFiles,
            FileByCycle,
        }


        public const string LogFileNameMask = "edrClientLog_{0}.xml"; // log file name
     
        public const int LogFilesMaxCount = 3; // count of log files for 'FileByCycle' logging type
      
        public const int LogFileMaxSize = 65536; // log file max size in bytes
       
        public const string LogFileName = "edrClientLog.xml"; // log file
        
        public const string LogFileNameBackup = "edrClientLog.backup.xml"; //backup log file

        public const string DefFolder = @"Files";

        public static void InitGlobals()
        {
            // Relies on GetLocationFromRegistry ending in a separator. Call this before DCFactory
            // or message exceptions need their configuration.
            DCFactory.FileName = GetLocationFromRegistry() + @"Data\DataObjects.xml";
            MessageExceptionBase.HelpTopicStrategy = EdrHelpTopicStrategy.Instance;
        }
    }
}
