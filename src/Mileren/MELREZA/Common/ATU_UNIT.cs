/*
 * Holds one element of one level of the administrative-territorial division: an identifier, a type
 * code, a name, a level code, a further identifier, a code and a status, each exposed through
 * DataView attributes. Atu_type_ex turns the type code into a line of the domain dictionary that
 * DataAdapter loads for the unit's level, and caches that line until Atu_type changes. Assigning
 * Atu_type_ex works the other way, setting the type code from the line's Id. Empty supplies one
 * lazily created shared instance.
 */
using System;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Об'єкт АТУ.
    /// <para>
    /// Атомарний елемент одного рівня адміністративно-територіального устрою (тип TT_ATU_UNIT).
    /// Три таких елементи утворюють об'єкт ATU.
    /// </para>
    /// </summary>
    [Mileren.MELREZA.Common.OraTypeMapping("TO_ATU_UNIT", "TT_ATU_UNIT")]
    public class ATU_UNIT : DataClass, IDataClass, ICloneable
    {
        private double? id = null;
        private double? atu_type = null;
        private string atu_name = null;
        private double? atu_level = null;
        private double? atu_atu_id = null;
        private string atu_code = null;
		private double? atuObjStatus = null;
        private IDataClass atu_type_ex = null;

        /// <summary>
        /// The instance is created on the first read of Empty, and every later read returns that
        /// same object, so changes made to it are seen by all callers.
        /// </summary>
        private static ATU_UNIT empty;

        public static ATU_UNIT Empty
        {
            get
            {
                if (empty == null)
                {
                    empty = new ATU_UNIT();
                }
                return empty;
            }
        }
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ATU_UNIT()
            : base()
        {

        }

        ///<summary>
        /// Найменування АТУ
        ///</summary>
        [DataView("DEFAULT", "atu_name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Atu_name
        {
            get{ return atu_name; }
            set{atu_name=value;}
        }
		///<summary>
        /// Код записи об'єкта
        ///</summary>
        [DataView("DEFAULT", "id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public double? Id
        {
            get { return id; }
            set { id = value; }
        }
		///<summary>
        /// Код типу
        ///</summary>
        [DataView("DEFAULT", "atu_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public double? Atu_type
        {
            get { return atu_type; }
            set
            {
                // Clearing the cached line makes the next Atu_type_ex read look the new code up
                // again.
                atu_type = value; atu_type_ex = null;
            }
        }
		///<summary>
        /// Код рівня
        ///</summary>
        [DataView("DEFAULT", "atu_level", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public double? Atu_level
        {
            get { return atu_level; }
            // Setting the level does not clear the cached type line, unlike setting Atu_type,
            // although the level selects which dictionary is searched.
            set{atu_level=value;}
        }
		///<summary>
        /// Код АТУ-ід
        ///</summary>
        [DataView("DEFAULT", "atu_atu_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public double? Atu_atu_id
        {
            get { return atu_atu_id; }
            set { atu_atu_id = value; }
        }

        /// <summary>
        /// Повертає посилання на об'єкт довідника типів АТУ для рівня цього елементу. Для доступу потрібно встановити атрибут "extended" класу "ATU_UNIT".
        /// </summary>
        [DataView("EXTENDED", "atu_type", FTEnum.ftIDataClass, StreamerAccess.ReadWrite)]
        public IDataClass Atu_type_ex
        {
            get
            {
                if (atu_type_ex == null)
                {
                    // With no type code or no level code the getter returns null without caching.
                    if (!atu_type.HasValue || !atu_level.HasValue)
                    {
                        return null;
                    }
                    else
                    {
                        // The dictionary is chosen by the level code as a whole-number string, so
                        // level 3.0 loads "3". Each line's Id is then matched as an int against
                        // the truncated type code, so type 6.0 matches Id 6.
                        IDataClassCollection dictionaryLines 
                            = DataAdapter.LoadDomainDictionary(((int)atu_level.Value).ToString(), null);
                        // If no line matches, nothing is cached, so the getter returns null and
                        // reloads the dictionary on the next read.
                        foreach (IDataClass line in dictionaryLines)
                        {
                            string lineId = line["Id"].ToString();
                            int aTypeId;
                            if (Int32.TryParse(lineId, out aTypeId))
                            {
                                if (aTypeId == (int)atu_type.Value)
                                {
                                    atu_type_ex = line;
                                    break;
                                }
                            }
                            else
                            {
                                // The first Id that does not parse as an int ends the search with
                                // null, even if a later line would have matched.
                                return null;
                            }
                        }
                    }
                }
                return atu_type_ex;

            }
            set 
            {
                if (value == null)
                {
                    atu_type = null;
                }
                else
                {
                    atu_type = Convert.ToDouble(value["Id"]);
                }
                atu_type_ex = value; 
            }
        }

        /// <summary>
        /// Returns the raw name, so an unset name gives null.
        /// </summary>
        public override string ToString()
        {
            return atu_name;
        }
		///<summary>
        /// Код АТУ код
        ///</summary>
        [DataView("DEFAULT", "atu_code", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Atu_code
        {
            get { return atu_code; }
            set { atu_code = value; }
        }
		///<summary>
        /// Код статусу об'єкту у АТУ
        ///</summary>
        [DataView("DEFAULT", "atu_obj_status", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public double? AtuObjStatus
        {
            get { return atuObjStatus; }
            set { atuObjStatus = value; }
        }
    }
}
