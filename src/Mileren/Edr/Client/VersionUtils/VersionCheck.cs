using System;
using System.Security.Permissions;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Xml;
using Mileren.Edr.Client.IsXMLRegister;

namespace Mileren.Edr.Client.VersionUtils
{
  /// <summary>
  /// Derives from ArgumentOutOfRangeException, so handlers catching that type or ArgumentException
  /// also catch a failed version check.
  /// </summary>
  [Serializable]
  public class VersionException : ArgumentOutOfRangeException
  {
    public VersionException() : base()
    {
    }

    public VersionException(string message) : base(message)
    {
    }

    public VersionException(string message, Exception e) : base(message, e)
    {
    }

    /// <summary>
    /// Serialization constructor, needed so the [Serializable] type can be rebuilt during
    /// deserialization.
    /// </summary>
    protected VersionException(System.Runtime.Serialization.SerializationInfo si, 
      System.Runtime.Serialization.StreamingContext sc) : base(si, sc)
    {
    }
  }

  /// <summary>
  /// Перевірка версій компонентів
  /// </summary>
  public static class VersionCheck
  {
    /// <summary>
    /// Set while CheckProjectComponentVersion runs, so a nested call returns an empty string at
    /// once instead of checking again; it is cleared in that method's finally block.
    /// </summary>
    static private bool isCheckingProjectComponentVersion;

    [SecurityPermission(SecurityAction.LinkDemand)]
    static public string GetFileVersionStr(FileSystemInfo aFileInfo)
    {
      if(aFileInfo == null)
        throw new ArgumentNullException("aFileInfo", "Не вказано файл для визначення версії");

      try
      {
        // A missing file raises FileNotFoundException, which the catch below turns into a text
        // marker instead of a version number.
        FileVersionInfo vFileVersion = FileVersionInfo.GetVersionInfo(aFileInfo.FullName);
        if(vFileVersion.FileVersion != null)
          return vFileVersion.FileVersion.ToString();

        // The file exists but has no version resource.
        return "";
      }
      catch(FileNotFoundException)
      {
        return "не знайдено";
      }
    }

    [SecurityPermission(SecurityAction.LinkDemand)]
    static public string GetFileVersionStr(string aFileName)
    {
      // FileInfo itself rejects a null or malformed name, so that error comes from the library,
      // not from the null check above.
      return GetFileVersionStr(new FileInfo(aFileName));
    }

    static public bool IsVersionEqual(string AVersion1, string AVersion2, bool aIsIgnoreBuildNumber)
    {
      if(aIsIgnoreBuildNumber)
      {
        int vBuildNumberIndex = AVersion1.LastIndexOf(".");
        if(vBuildNumberIndex != -1)
          return string.Compare(AVersion1, 0, AVersion2, 0, vBuildNumberIndex) == 0;
        else
          return string.Compare(AVersion1, AVersion2) == 0;
      }
      else
        return string.Compare(AVersion1, AVersion2) == 0;
    }

    /// <summary>
    /// Перевіряємо версію файлів поточного проекту з версіями в XML проекту
    /// </summary>
    /// <param name="aProjectXMLFile">Файл проекту</param>
    /// <param name="aProjectDirectory">Директорія з файлами проекту</param>
    /// <param name="aIsIgnoreBuildNumber">
    /// Ігнорувати номер білду версії файлу (наприклад 1.1.0.3, 1.1.0 - версія,
    /// а 3 - білд намбер)
    /// </param>
    /// <returns>Номер версії проекту</returns>
    [SecurityPermission(SecurityAction.LinkDemand)]
    static public string CheckProjectComponentVersion(string aProjectXMLFile, 
      string aProjectDirectory, bool aIsIgnoreBuildNumber)
    {
      if(isCheckingProjectComponentVersion)
        return "";

      isCheckingProjectComponentVersion = true;
      try
      {
        Hashtable vFilesToCheckTable = new Hashtable();

        XmlDocument vProjectXml = new XmlDocument();
        string vVersionMismatch = "";
        // The path is joined by plain concatenation, so aProjectDirectory must already end with a
        // separator.
        vProjectXml.Load(aProjectDirectory + aProjectXMLFile);

        UtilsXMLRegister vXmlReg = new UtilsXMLRegister();
        string vProjVersion = vXmlReg.GetConfigValue(vProjectXml, "project_info", "proj_version");
        if(aIsIgnoreBuildNumber)
        {
          int vBuildNumberIndex = vProjVersion.LastIndexOf(".");
          vProjVersion = vProjVersion.Substring(0, vBuildNumberIndex);
        }
        // The loop below uses each key as a file name under the directory and each value as that
        // file's expected version.
        vXmlReg.GetConfigValueList(vProjectXml, "project_files", vFilesToCheckTable);
      
        foreach(DictionaryEntry vProjectFileInfo in vFilesToCheckTable)
        {
          // The expected version is lowercased on the next line before comparing; the path keeps
          // its case, as file names are case-sensitive outside Windows.
          string vFileVersion = GetFileVersionStr(aProjectDirectory + "\\" + vProjectFileInfo.Key);
          if(!VersionCheck.IsVersionEqual(vFileVersion, ((string)vProjectFileInfo.Value).ToLower(), aIsIgnoreBuildNumber))
            vVersionMismatch = string.Format("{0}{4}{1}: new_version={2}/{3}", 
              vVersionMismatch, 
              vProjectFileInfo.Key, 
              vProjectFileInfo.Value, 
              vFileVersion,
              Environment.NewLine);
        }
       
        // Every file is checked before throwing, so one exception lists all mismatches.
        if(vVersionMismatch != "")
          throw new VersionException(vVersionMismatch);
        return vProjVersion;
      }
      finally
      {
        isCheckingProjectComponentVersion = false;
      }
    }
  }
}
