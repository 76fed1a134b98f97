/*
 * Holds one static report parameter as four plain string fields, each read and written through a
 * DataView column mapping without checks, so null and empty values pass through unchanged.
 */
using System;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
    /// <summary>
    /// One static report parameter. The property names differ from the columns: Param_value maps to
    /// "Value".
    /// </summary>
    class PARAM_STATIC:DataClass,IDataClass, ICloneable
        {
        //Имя параметра
        string name;
        /// <summary>
        /// Column names here are capitalised, as "Name", unlike the lowercase columns of the other
        /// data classes.
        /// </summary>
        [DataView("DEFAULT", "Name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Name
            {
            get { return name; }
            set { name = value; }
            }

        string param_value;
        [DataView("DEFAULT", "Value", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Param_value
            {
            get { return param_value; }
            set { param_value = value; }
            }

        string type;
        /// <summary>
        /// Type is kept as text, and no dictionary lookup resolves it.
        /// </summary>
        [DataView("DEFAULT", "Type", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Type
            {
            get { return type; }
            set { type = value; }
            }

        string format;
        [DataView("DEFAULT", "Format", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Format
            {
            get { return format; }
            set { format = value; }
            }
        }
    }
