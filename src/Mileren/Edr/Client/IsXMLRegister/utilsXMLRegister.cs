/*
 * Reads and writes a configuration "register" held in an XmlDocument, where the root holds section
 * elements and each section holds param elements, both identified by a name attribute, with the
 * param's data in a value attribute. The four element and attribute names come from the
 * constructor (defaults section, param, value, name), and every lookup builds an XPath string from
 * them, filling in the section and param names with String.Format. SetConfigValue creates a
 * missing section or param, or overwrites the value. The Get methods throw XPathException when the
 * target is absent, and the list methods copy a section's params into a collection the caller
 * supplies. CreateXMLDoc builds an empty document with a root element to start from, and the
 * Exists methods let callers test before reading.
 */
using System.Xml;
using System.Xml.XPath;
using System;

namespace Mileren.Edr.Client.IsXMLRegister
{
    /// <summary>
    /// Класс реализует набор инструментов для работы с xml документами, регистра.
    /// </summary>
    public class UtilsXMLRegister
    {
        #region Constants
        /// <summary>
        /// Message template for XPathException: {0} always receives Environment.NewLine and {1} the
        /// XPath that matched nothing.
        /// </summary>
        private static string cnstPathNotFound = "Такой секции не существует, использовался следующий xpath:{0}{1}";
        #endregion

        #region instance members
        /// <summary>
        /// Element and attribute names used both to build the XPath templates and to create new
        /// nodes; they are set once in the constructor and not changed afterwards.
        /// </summary>
        private string sectionId;
        private string paramId;
        private string valueId;
        private string nameId;
        #endregion

        #region Constructors

        #region Constructor default realization
        public UtilsXMLRegister()
            : this("section", "param", "value", "name")
        { }
        #endregion

        /// <summary>
        /// Any of the four names can be replaced so the same code can work on documents with a
        /// different vocabulary; they are inserted into XPath unescaped, so they must be valid XML
        /// names.
        /// </summary>
        public UtilsXMLRegister(string sectionId, string paramId, string valueId, string nameId)
        {
            this.sectionId = sectionId;
            this.paramId = paramId;
            this.valueId = valueId;
            this.nameId = nameId;
        }
        #endregion

        #region XmlRegister instance

        /// <summary>
        /// Returns a fresh instance with the default names on every access, so no state is shared
        /// between callers.
        /// </summary>
        public static UtilsXMLRegister XmlRegister
        {
            get { return new UtilsXMLRegister(); }
        }
        #endregion

        private string elementXPath
        {
            get { return "//" + sectionId + "[@" + nameId + "='{0}']/" + paramId + "[@" + nameId + "='{1}']"; }
        }
        /// <summary>
        /// Selects a section by its name attribute alone; {0} is the only placeholder, and callers
        /// fill it with the section name.
        /// </summary>
        private string paramXPath
        {
            get { return "//" + sectionId + "[@" + nameId + "='{0}']"; }
        }

        #region Private methods

        /// <summary>
        /// Builds a detached param element carrying the name and one value attribute; the caller
        /// must append it to a section. valueIdName lets the value be stored under an attribute
        /// other than valueId.
        /// </summary>
        private XmlElement CreateAndSetParamElem(XmlDocument doc, string elementName, string valueIdName, string aValue)
        {
            XmlElement paramElem = doc.CreateElement(paramId);
            paramElem.SetAttribute(nameId, elementName);
            paramElem.SetAttribute(valueIdName, aValue);

            return paramElem;
        }

        private XmlElement CreateAndSetParamElem(XmlDocument doc, string elementName, string aValue)
        {
            return CreateAndSetParamElem(doc, elementName, valueId, aValue);
        }

        /// <summary>
        /// Метод создает хмл документ с декларацией и элементом
        /// </summary>
        /// <param name="elementName">Имя корневого элемента документа</param>
        /// <param name="fileComment">Комментарий для декларации</param>
        public static XmlDocument CreateXMLDoc(string elementName, string fileComment)
        {
            // The declaration is appended first, then an optional comment, then the single root
            // element; XmlDocument accepts only one document element, so further content must go
            // under the returned DocumentElement.
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "windows-1251", "yes");
            xmlDoc.AppendChild(xmldecl);
            XmlNode docNode;
            // A null or empty comment is skipped, so no empty comment node is written.
            if (!string.IsNullOrEmpty(fileComment))
            {
                docNode = xmlDoc.CreateComment(fileComment);
                xmlDoc.AppendChild(docNode);
            }
            docNode = xmlDoc.CreateElement(elementName);
            xmlDoc.AppendChild(docNode);
            return xmlDoc;
        }

        #endregion

        #region Public methods

        public void SetConfigValue(XmlDocument doc, string sectionName, string elementName, string aValue, bool aIsAppendDuplicate)
        {
            // Stores the value under the default value attribute.
            this.SetConfigValue(doc, sectionName, elementName, valueId, aValue, aIsAppendDuplicate);
        }

        /// <summary>
        /// Метод сам создает секцию, елемент и атрибут в конфигурационном файле, если они не существуют
        /// </summary>
        /// <param name="doc">конфигурационный документ</param>
        /// <param name="sectionName">Имя секции, где находяться параметры</param>
        /// <param name="elementName">Имя параметра</param>
        /// <param name="aValue">Значение параметра</param>
        /// <param name="aIsAppendDuplicate">Значение, что если елемент существует, метод создает его дубликат</param>
        public void SetConfigValue(XmlDocument doc, string sectionName, string elementName, string aValueIdName, string aValue, bool aIsAppendDuplicate)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc", "Не вказано документ, для встановлення параметрів");
            }
            // First looks for the section; the doc must already have a root element because all
            // lookups start from DocumentElement.
            string xPath = String.Format(paramXPath, sectionName);
            XmlNode xmlNode = doc.DocumentElement.SelectSingleNode(xPath);

            // No such section: a new section containing just this param is appended directly under
            // the root, and the method returns without further lookups.
            if (xmlNode == null)
            {
                XmlElement paramElem;
                Console.WriteLine("2aValue:" + aValue);
                paramElem = CreateAndSetParamElem(doc, elementName, aValueIdName, aValue);
                XmlElement newSectionNode = doc.CreateElement(sectionId);
                newSectionNode.SetAttribute(nameId, sectionName);
                newSectionNode.AppendChild(paramElem);
                doc.DocumentElement.AppendChild(newSectionNode);
                return;
            }

            // The section exists, so look for a param of this name in a section with that name.
            xPath = String.Format(elementXPath, sectionName, elementName);
            XmlNode xmlParamNode = doc.DocumentElement.SelectSingleNode(xPath);

            // When duplicates are requested, a new param with the same name is always appended
            // even if one exists; this produces the repeated params that the IList overload of
            // GetConfigValueList reads back. The param goes to the first matching section found
            // above.
            if (aIsAppendDuplicate || xmlParamNode == null)
            {
                XmlElement paramElem;
                paramElem = CreateAndSetParamElem(doc, elementName, aValueIdName, aValue);
                xmlNode.AppendChild(paramElem);
                return;
            }

            // The Attributes indexer returns null for a missing attribute, so an existing param
            // without this value attribute gets one added instead of failing.
            if (xmlParamNode.Attributes[aValueIdName] == null)
            {
                XmlAttribute attr = doc.CreateAttribute(aValueIdName);
                attr.Value = aValue;
                XmlAttributeCollection atColl = xmlParamNode.Attributes;
                atColl.Append(attr);
                return;
            }
            // Otherwise only the first matching param has its value overwritten; any later
            // duplicates keep their old values.
            xmlParamNode.Attributes[aValueIdName].Value = aValue;
        }

        /// <summary>
        /// Метод вибориет данные с конфигурационного документа
        /// </summary>
        /// <param name="xmlDoc">конфигурационный документ</param>
        /// <param name="sectionName">Имя секции, где находяться параметры</param>
        /// <param name="elementName">Имя параметра</param>
        public string GetConfigValue(XmlDocument xmlDoc, string sectionName, string elementName)
        {
            // Reads the default value attribute.
            return this.GetConfigValue(xmlDoc, sectionName, elementName, valueId);
        }

        /// <summary>
        /// Метод вибориет данные с конфигурационного документа
        /// </summary>
        /// <param name="xmlDoc">конфигурационный документ</param>
        /// <param name="sectionName">Имя секции, где находяться параметры</param>
        /// <param name="elementName">Имя параметра</param>
        public string GetConfigValue(XmlDocument xmlDoc, string sectionName, string elementName, string valueIdName)
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc", "Не вказано документ, для отримання параметрів");
            }

            // Only the first matching param is read, so with duplicate names later values are
            // never returned here.
            string xPath = String.Format(elementXPath, sectionName, elementName);
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode(xPath);
            if (xmlNode == null)
            {
                // A missing param and a missing value attribute raise the same exception and
                // message, both quoting the param XPath.
                throw new XPathException(String.Format(cnstPathNotFound, Environment.NewLine, xPath));
            }
            XmlAttribute attr = xmlNode.Attributes[valueIdName];
            if (attr == null)
            {
                throw new XPathException(String.Format(cnstPathNotFound, Environment.NewLine, xPath));
            }
            return attr.Value;
        }

        /// <summary>
        /// Метод считывает имена и значения параметров секции в два списка
        /// </summary>
        private void GetConfigValueList(XmlDocument xmlDoc, String sectionName, System.Collections.ArrayList parameters, System.Collections.ArrayList values)
        {
            // Fills the two lists in parallel, so parameters[i] and values[i] belong to the same
            // param.
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters", "Не вказано список параметрів для отримання");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values", "Не вказано список значень параметрів для отримання");
            }
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc", "Не вказано документ, для отримання параметрів");
            }

            string xPath = String.Format(paramXPath, sectionName);
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode(xPath);
            if (xmlNode == null)
            {
                throw new XPathException(String.Format(cnstPathNotFound, Environment.NewLine, xPath));
            }
            // Unlike the public overloads, children are not filtered by node type, so every child
            // of the section must be an element carrying both the name and the default value
            // attributes.
            if (xmlNode.HasChildNodes)
            {
                for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
                {
                    parameters.Add(xmlNode.ChildNodes[i].Attributes[nameId].Value);
                    values.Add(xmlNode.ChildNodes[i].Attributes[valueId].Value);
                }
            }
        }

        /// <summary>
        /// Метод вибориет данные с конфигурационного документа
        /// </summary>
        public void GetConfigValueList(XmlDocument xmlDoc, String sectionName, System.Collections.IDictionary hashTable)
        {
            if (hashTable == null)
            {
                throw new System.ArgumentNullException("hashTable", "Не вказано колекцію для отримання параметрів");
            }
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc", "Не вказано документ з параметрами");
            }
            // Only the first section with this name is read; sections sharing that name further on
            // are ignored.
            string xPath = String.Format(paramXPath, sectionName);
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode(xPath);
            if (xmlNode == null)
            {
                throw new XPathException(String.Format(cnstPathNotFound, Environment.NewLine, xPath));
            }
            if (xmlNode.HasChildNodes)
            {
                for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
                {
                    // Comment nodes are skipped because they have no attributes; every other child
                    // must have both the name and the value attributes.
                    if (xmlNode.ChildNodes[i].NodeType != XmlNodeType.Comment)
                    {
                        // IDictionary.Add rejects a key that is already present, so a section
                        // holding duplicate param names, as produced by SetConfigValue with
                        // aIsAppendDuplicate, makes this throw partway through, leaving the
                        // earlier entries added.
                        hashTable.Add(xmlNode.ChildNodes[i].Attributes[nameId].Value, xmlNode.ChildNodes[i].Attributes[valueId].Value);
                    }
                }
            }
        }

        /// <summary>
        /// Метод получения значений параметров секции многозначных параметров.
        /// Для каждого параметра в hashTable добавляется ключ с именем параметра
        /// и Hashtable со всеми его атрибутами (имя атрибута, значение).
        /// </summary>
        /// <param name="xmlDoc">конфигурационный документ</param>
        /// <param name="sectionName">Имя секции, где находяться параметры</param>
        /// <param name="hashTable">Коллекция, куда будут добавлены параметры</param>
        public void GetConfigValueListCompoundValues(XmlDocument xmlDoc, String sectionName, System.Collections.IDictionary hashTable)
        {
            if (hashTable == null)
            {
                throw new System.ArgumentNullException("hashTable", "Не вказано колекцію для отримання параметрів");
            }
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc", "Не вказано документ з параметрами");
            }
            string xPath = String.Format(paramXPath, sectionName);
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode(xPath);
            if (xmlNode == null)
            {
                throw new XPathException(String.Format(cnstPathNotFound, Environment.NewLine, xPath));
            }
            if (xmlNode.HasChildNodes)
            {
                for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
                {
                    if (xmlNode.ChildNodes[i].NodeType != XmlNodeType.Comment)
                    {
                        // Each param gets its own table of all its attributes, including the name
                        // attribute itself. For example, a param with name="x" value="1"
                        // type="int" yields the key "x" mapped to {name: "x", value: "1", type:
                        // "int"}.
                        System.Collections.Hashtable ht = new System.Collections.Hashtable();
                        foreach (XmlAttribute attrib in xmlNode.ChildNodes[i].Attributes)
                        {
                            ht.Add(attrib.Name, attrib.Value);
                        }

                        // The outer key is the param name, so the same duplicate-name rule as the
                        // plain dictionary overload applies here.
                        hashTable.Add(xmlNode.ChildNodes[i].Attributes[nameId].Value, ht);
                        
                    }
                }
            }
        }
        /// <summary>
        /// Метод считует значения определенного параметра, и добавляет их в список.
        /// Параметры имеют одинаковые имена, но разные значения
        /// </summary>
        /// <param name="xmlDoc">конфигурационный документ</param>
        /// <param name="sectionName">секция, где хранится параметр</param>
        /// <param name="subSectionName">Имя параметра</param>
        /// <param name="stringList">Список, куда будут добавленны значения параметров</param>
        public void GetConfigValueList(XmlDocument xmlDoc, String sectionName, String subSectionName, System.Collections.IList stringList)
        {
            if (stringList == null)
            {
                throw new System.ArgumentNullException("stringList", "Не вказано колекцію для отримання параметрів");
            }
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc", "Не вказано документ з параметрами");
            }
            string xPath = String.Format(paramXPath, sectionName);
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode(xPath);
            if (xmlNode == null)
            {
                throw new XPathException(String.Format(cnstPathNotFound, Environment.NewLine, xPath));
            }
            if (xmlNode.HasChildNodes)
            {
                // Collects every param whose name equals subSectionName, in document order. For
                // example, two params named "host" with values "a" and "b" add "a" then "b" to
                // stringList. Non-matching params are left out.
                for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
                {
                    if (xmlNode.ChildNodes[i].NodeType != XmlNodeType.Comment)
                    {
                        // Every non-comment child must have a name attribute, and a matching child
                        // must also have the default value attribute.
                        if (xmlNode.ChildNodes[i].Attributes[nameId].Value == subSectionName)
                        {
                            stringList.Add(xmlNode.ChildNodes[i].Attributes[valueId].Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод проверяет есть ли в документе такая секция
        /// </summary>
        /// <param name="doc">конфигурационный документ</param>
        /// <param name="sectionName">Имя секции</param>
        public bool ConfigSectionExists(XmlDocument doc, string sectionName)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc", "Не вказано документ, для встановлення параметрів");
            }
            // Same section lookup as SetConfigValue; callers can use this check before the list
            // methods to avoid their XPathException.
            string xPath = String.Format(paramXPath, sectionName);
            XmlNode xmlNode = doc.DocumentElement.SelectSingleNode(xPath);
            return (xmlNode != null);
        }

        /// <summary>
        /// Метод проверяет есть ли уже такой параметр
        /// </summary>
        /// <param name="doc">конфигурационный документ</param>
        /// <param name="sectionName">Секция, в которой осуществляется проверка</param>
        /// <param name="elementName">Имя параметра</param>
        public bool ConfigValueExists(XmlDocument doc, string sectionName, string elementName)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc", "Не вказано документ, для встановлення параметрів");
            }
            // True when at least one param of this name exists in a section with that name; it
            // does not check for the value attribute, so GetConfigValue can still throw after a
            // true result.
            string xPath = String.Format(elementXPath, sectionName, elementName);
            XmlNode xmlNode = doc.DocumentElement.SelectSingleNode(xPath);
            return (xmlNode != null);
        }

        #endregion
    }
}
