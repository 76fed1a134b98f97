/*
 * Describes one financial indicator parameter: its id, code, name, a type code and a style code.
 * Each code has a matching _ex property that looks up its dictionary entry through DataAdapter on
 * first read and caches it. Each code setter clears that cache, so a changed code is resolved
 * again. FIN_REPORTS_DATA casts the parameters it finds by id to this class and reads Name, Code
 * and Style from them.
 */
#region

using System;
using Mileren.MELREZA.Common;

#endregion

namespace Mileren.Edr.Client.DataObjects
    {
    public class FinReportsParam : DataClass, IDataClass, ICloneable
        {
        private Double? 
            id;
        private string
            code;
        private string
            name;
        private Double?
            type;
        private IDataClass
            type_ex;
        private Double?
            style;
        private IDataClass
            style_ex;

        [DataView("DEFAULT", "name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public
            String Name
            {
            get
                {
                return name;
                }
            set
                {
                name = value;
                }
            }

        [DataView("DEFAULT", "code", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public
            String Code
            {
            get
                {
                return code;
                }
            set
                {
                code = value;
                }
            }

        [DataView("DEFAULT", "id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public
            Double? Id
            {
            get
                {
                return id;
                }
            set
                {
                id = value;
                }
            }

        [DataView("DEFAULT", "type_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public 
            Double? Type
            {
            get
                {
                return type;
                }
            set
                {
                type = value;
                // Invalidates the cached entry so Type_ex does not keep returning the entry for
                // the previous code.
                type_ex = null;
                }
            }


        /// <summary>
        /// Условно-константная ссылка на листовое значение
        /// из коллекции отобранных
        /// </summary>
        [DataView("EXTENDED", "type_id", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass
            Type_ex
            {
            get
                {
                if (type_ex == null)
                    {
                    // Resolves codes in the same FIN_REPORT_TYPE dictionary that
                    // FIN_REPORTS.Type_ex uses.
                    type_ex
                        = DataAdapter.GetDictInstance(
                            "FIN_REPORT_TYPE", type);
                    }
                return type_ex;
                }
            }

        [DataView("DEFAULT", "style_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public 
            Double? Style
            {
            get
                {
                return style;
                }
            set
                {
                style = value;
                // Clears style_ex for the same reason the Type setter clears type_ex.
                style_ex = null;
                }
            }

        [DataView("EXTENDED", "style_id", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public 
            IDataClass Style_ex
            {
            get
                {
                if (style_ex == null)
                    {
                    // While the adapter returns null, each read repeats the lookup.
                    style_ex
                        = DataAdapter.GetDictInstance(
                            "FIN_PARAM_STYLE", style);
                    }
                return style_ex;
                }
            }

        public override string ToString()
            {
            // Shows the bare name, or null when none is set; FIN_REPORTS_DATA.ToString returns
            // this text once its parameter is cached.
            return name;
            }

        }
    }
