using System.Collections;
using System.IO;
using System.IO.Compression;

namespace ZipLibrary
{
    /// <summary>
    /// Zip archives of registration cards: a card is an archive holding its .xml data and, once
    /// signed, its .isf signatures. Entries are stored under the bare file name.
    /// </summary>
    public static class ZipUtils
    {
        /// <summary>
        /// Packs one file into a new archive; an existing archive is replaced.
        /// </summary>
        public static void PackSingleFile(string srcFile, string zipFile)
        {
            PackFiles(new string[] { srcFile }, zipFile);
        }

        /// <summary>
        /// Packs the files into a new archive; an existing archive is replaced.
        /// </summary>
        public static void PackFiles(string[] files, string zipFile)
        {
            using (FileStream stream = new FileStream(zipFile, FileMode.Create))
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (string file in files)
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
            }
        }

        /// <summary>
        /// Unpacks an archive held in memory: entry name → byte[] of its content.
        /// </summary>
        public static Hashtable ExtractZipFile(byte[] zip)
        {
            Hashtable result = new Hashtable();
            try
            {
                using (ZipArchive archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Folder entries have no name and no content.
                        if (entry.Name.Length == 0)
                            continue;
                        using (Stream input = entry.Open())
                        using (MemoryStream output = new MemoryStream())
                        {
                            input.CopyTo(output);
                            result.Add(entry.FullName, output.ToArray());
                        }
                    }
                }
            }
            catch (InvalidDataException)
            {
                // A damaged archive holds nothing: the callers find in it neither data nor signatures.
                result.Clear();
            }
            return result;
        }
    }
}
