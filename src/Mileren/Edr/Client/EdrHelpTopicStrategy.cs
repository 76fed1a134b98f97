/*
 * Maps an error text to a help topic in edrClient.chm. A single lazily created instance loads an
 * embedded XML resource. Its StringTable section supplies key-to-phrase pairs and its
 * TopicIdentifiers section supplies key-to-topic pairs, so the two dictionaries are joined by key.
 */
using Mileren.Edr.Client.IsXMLRegister;
using System.Xml;
using System.Reflection;
using Mileren.MELREZA.Common;
using System.Security.Permissions;
using System.Collections.Generic;

namespace Mileren.Edr.Client
{
    public sealed class EdrHelpTopicStrategy : IHelpTopicStrategy
    {
        private static EdrHelpTopicStrategy instance;

        private XmlDocument config = new XmlDocument();
        private UtilsXMLRegister accessor = new UtilsXMLRegister();
        private Dictionary<string, string> helpPhrases = new Dictionary<string, string>();
        private Dictionary<string, string> helpTopics = new Dictionary<string, string>();


        private EdrHelpTopicStrategy()
        {
            // The resource is located by this type's namespace plus the name
            // ExceptionHelpTopicConfig.xml.
            config.Load( GetType().Assembly.GetManifestResourceStream(GetType(), "ExceptionHelpTopicConfig.xml"));
            accessor.GetConfigValueList(config, "StringTable", helpPhrases);
            accessor.GetConfigValueList(config, "TopicIdentifiers", helpTopics);
        }

        public static EdrHelpTopicStrategy Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EdrHelpTopicStrategy();
                }
                return instance;
            }
        }


        #region IHelpTopicStrategy Members

        public string HelpFile
        {
            get { return "edrClient.chm"; }
        }

        public string GetHelpTopic(string templateText)
        {
            // Returns the topic for the first phrase found anywhere in the text. Dictionary
            // promises no order, so when several phrases match, which one wins is not fixed. A key
            // missing from TopicIdentifiers throws KeyNotFoundException.
            foreach (string s in helpPhrases.Keys)
            {
                if (templateText.Contains(helpPhrases[s]))
                {
                    return helpTopics[s];
                }
            }
            return null;
        }

        #endregion
        
    }
}
