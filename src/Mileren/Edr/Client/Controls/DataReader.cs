using System.Collections;
using System.IO;
using System.Xml;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Reads the names of the objects of a factory file (the VisualFactory format
    /// &lt;objects&gt;&lt;object name=".." param0=".."/&gt;) and one chosen attribute of each, e.g. the
    /// caption of a command from Data\Commands.xml.
    /// </summary>
    public class DataReader
    {
        private const string xPathSelectAll = "/objects/object";
        private readonly string xmlPath;
        private readonly string attributeName;
        private XmlElement root;

        /// <summary>
        /// A relative path is taken from the install location, as Builder does. The file is read
        /// on first use, so creating a reader costs nothing where no caption is asked for.
        /// </summary>
        public DataReader(string xmlPath, string attributeName)
        {
            this.xmlPath = Path.IsPathRooted(xmlPath) ? xmlPath : Globals.GetLocationFromRegistry() + xmlPath;
            this.attributeName = attributeName;
        }

        private XmlElement Root
        {
            get
            {
                if (root == null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(xmlPath);
                    root = doc.DocumentElement;
                }
                return root;
            }
        }

        /// <summary>
        /// Імена всіх об'єктів файлу, за абеткою.
        /// </summary>
        public ArrayList GetObjects()
        {
            ArrayList objects = new ArrayList();
            foreach (XmlElement item in Root.SelectNodes(xPathSelectAll))
                objects.Add(item.GetAttribute("name"));
            objects.Sort();
            return objects;
        }

        /// <summary>
        /// The chosen attribute of the object named code; null when there is no such object or
        /// attribute.
        /// </summary>
        public string GetCaption(string code)
        {
            foreach (XmlElement item in Root.SelectNodes(xPathSelectAll))
            {
                if (item.GetAttribute("name") == code)
                {
                    XmlAttribute attr = item.Attributes[attributeName];
                    return attr == null ? null : attr.Value;
                }
            }
            return null;
        }
    }
}
