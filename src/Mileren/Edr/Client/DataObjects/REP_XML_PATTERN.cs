/*
 * Holds one stored report template, with its number, name, identifier, XML body and description
 * each kept as a plain field under the DEFAULT view. ToString gives the name for display and falls
 * back to the number.
 */
#region Using directives

using System;
using Mileren.MELREZA.Common;
#endregion

namespace Mileren.Edr.Client.DataObjects
{
    public class REP_XML_PATTERN : DataClass, IDataClass, ICloneable
        {
        /// <summary>
        /// уникальный номер отчета
        /// </summary>
        private Double? rep_id;

        /// <summary>
        /// наименование отчета
        /// </summary>
        private String rep_name;
        /// <summary>
        /// идентификатор отчета
        /// </summary>
        private String priv_id;
        /// <summary>
        /// xml образ отчета
        /// </summary>
        private String rep_xml;
        /// <summary>
        /// комментарии по отчету
        /// </summary>
        private String description;


        /// <summary>
        /// уникальный номер отчета
        /// </summary>
        [DataView("DEFAULT", "rep_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Rep_id
        {
            get
            {
                return rep_id;
            }
            set
            {
                rep_id = value;
            }
        }

        /// <summary>
        /// наименование отчета
        /// </summary>
        [DataView("DEFAULT", "rep_name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Rep_name
        {
            get
            {
                return rep_name;
            }
            set
            {
                rep_name = value;
            }
        }

        /// <summary>
        /// идентификатор отчета
        /// </summary>
        [DataView("DEFAULT", "priv_id", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Priv_id
        {
            get
            {
                return priv_id;
            }
            set
            {
                priv_id = value;
            }
        }

        /// <summary>
        /// Xml отчет
        /// </summary>
        [DataView("DEFAULT", "rep_xml", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Rep_xml
        {
            // Stored and returned as is; nothing here parses or checks the text as XML.
            get
            {
                return rep_xml;
            }
            set
            {
                rep_xml = value;
            }
        }

        /// <summary>
        /// описание отчета
        /// </summary>
        [DataView("DEFAULT", "description", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public String Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        public override string ToString()
            {
            // Starts empty, so an object without a report number displays as an empty string even
            // when it has a name.
            String s="";
            if (rep_id != null)            
                    {
                    // The name takes priority over the number: rep_id 7 with a null name gives
                    // "7", and when a name is set only the name is shown.
                    if (Rep_name != null)
                        {                       
                        s += Rep_name;
                        }
                    else 
                        {
                        s += rep_id.ToString();
                        }
                    }
            return s;
            }
        }
    }
