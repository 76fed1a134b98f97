/*
 * Represents one line of the activity-kinds directory: an identifier, a code, a name, a parent
 * identifier and the start and end dates of the line's version. The properties are plain accessors
 * exposed through DataView attributes, and only Name substitutes String.Empty for null. Equality
 * and hashing use Id, Name, Parent_id and both dates but leave Code out. ToString shows the stored
 * name.
 */
using System;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
    /// <summary>
    /// Опис
    /// <para>
    /// КАТО - вид діяльності
    /// </para>

    /// </summary>
    public class ActivityKind : DataClass, IDataClass, ICloneable
    {
        private Double? id = null;
        private string code = null;
        private string name = null;
        private Double? parent_id = null;
        private DateTime? rv_start_date = null;
        private DateTime? rv_end_date = null;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ActivityKind()
            : base()
        {

        }

        ///<summary>
        /// Наименование
        ///</summary>
        [DataView("DEFAULT", "name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Name
        {
            get { if (name == null) { return String.Empty; } else { return name; } }
            set { name = value; }
        }
        ///<summary>
        /// Код
        ///</summary>
        [DataView("DEFAULT", "code", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        ///<summary>
        /// Идентификатор
        ///</summary>
        [DataView("DEFAULT", "id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Id
        {
            get { return id; }
            set { id = value; }
        }
        ///<summary>
        /// Код родителя
        ///</summary>
        [DataView("DEFAULT", "parent_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Parent_id
        {
            get { return parent_id; }
            set { parent_id = value; }
        }

        /// <summary>
        /// Returns the raw field, so an unset name gives null rather than the String.Empty that the
        /// Name property gives.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
        ///<summary>
        /// Начало действия версии
        ///</summary>
        [DataView("DEFAULT", "rv_start_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public DateTime? RV_start_date
        {
            get { return rv_start_date; }
            set { rv_start_date = value; }
        }
        ///<summary>
        /// Окончание действия версии
        ///</summary>
        [DataView("DEFAULT", "rv_end_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public DateTime? RV_end_date
        {
            get { return rv_end_date; }
            set { rv_end_date = value; }
        }
        /// <summary>
		/// Перевірка на рівність з іншим об'єктом
		/// </summary>
		/// <param name="aObj"></param>
		/// <returns></returns>
		public override bool Equals(object aObj)
		{
			// Code is not compared, so two lines that differ only in Code are equal and hash
			// alike.
			ActivityKind diffObj = aObj as ActivityKind;
			if(diffObj != null)
			{
				// Nullable Equals makes two null ids or dates equal. Name goes through its getter,
				// so a null name matches an empty one.
				if(diffObj.Id.Equals(this.Id))
				{
					if(diffObj.Name.Equals(this.Name))
					{
						if(diffObj.Parent_id.Equals(this.Parent_id))
						{
							if(diffObj.RV_end_date.Equals(this.RV_end_date))
							{
								if(diffObj.RV_start_date.Equals(this.RV_start_date))
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// The hash is built from the same fields that Equals compares, so equal objects get the
			// same hash.
			unchecked
			{
				int hash = Id.GetHashCode();
				hash = hash * 31 + Name.GetHashCode();
				hash = hash * 31 + Parent_id.GetHashCode();
				hash = hash * 31 + RV_end_date.GetHashCode();
				hash = hash * 31 + RV_start_date.GetHashCode();
				return hash;
			}
		}		
    }
}
