/*
 * Holds one activity-kind entry: a numeric activity type code, a primary-activity text and a
 * change-type code. Activity_type_ex resolves the type code to its line in the activity-kinds
 * directory loaded through DataAdapter, and ToString shows that line when one is found. Setting
 * Activity_type drops the resolved line. Equals and GetHashCode both use the three stored values.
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
    [Mileren.MELREZA.Common.OraTypeMapping("TO_ACTIVITY_KIND", "TT_ACTIVITY_KIND")]
    class ACTIVITY_KIND : DataClass, IDataClass, ICloneable
    {
        private double? activity_type = null;
        private string primary_activity = null;
        private int? change_type = null;
        private IDataClass activity_type_ex = null;
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ACTIVITY_KIND() : base()
        {
        }
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ACTIVITY_KIND(double? activity_type, string primary_activity, int? change_type)
        {
            this.activity_type = activity_type;
            this.primary_activity = primary_activity;
            this.change_type = change_type;
            // Only this constructor marks the object as non-empty; the parameterless one leaves
            // IsEmpty as the base class sets it.
            IsEmpty = false;
        }

        ///<summary>
        /// Вид діяльності
        ///</summary>
        [DataView("DEFAULT", "activity_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public double? Activity_type
        {
            get { return activity_type; }
            set
            {
                activity_type = value;
                // Dropping the resolved line makes the next Activity_type_ex read search the
                // directory for the new code.
                activity_type_ex = null;
            }
        }
        ///<summary>
        /// Тип зміни
        ///</summary>
        [DataView("DEFAULT", "change_type", FTEnum.ftInt32, StreamerAccess.ReadWrite)]
        public int? Change_type
        {
            get { return change_type; }
            set { change_type = value; }
        }
		///<summary>
		/// Основна діяльність
		///</summary>
		[DataView("DEFAULT", "primary_activity", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Primary_activity
        {
            get { if (primary_activity == null) { return String.Empty; } else { return primary_activity; } }
            set { primary_activity = value; }
        }

        /// <summary>
        /// Повертає посилання на об'єкт довідника видів діяльності.
        /// <para>
        /// &#x09;Для доступу потрібно встановити атрибут 
        ///&quot; extended&quot; класу.
        /// </para>
        /// </summary>
        [DataView("EXTENDED","activity_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Activity_type_ex
        {
            get
            {
                // Null comes back without a lookup only when nothing is cached and no code is set.
                // Once a code is set, every read loads the directory with LoadActivityKinds(null)
                // and searches it, even when a line is already cached.
                if (activity_type_ex == null && (activity_type == null))
                {
                    return null;
                }
                //Пошук вид діяльності з довідника
                IDataClassCollection dirActivityKinds = DataAdapter.LoadActivityKinds(null);
                IDataClassCollection actKindCollection = dirActivityKinds.Find(activity_type);
                // With no match the field keeps its value, which is null unless an earlier read
                // found the line for this same code, because the setter clears it whenever the
                // code changes.
                if (actKindCollection.Count > 0)
                {
                    activity_type_ex = actKindCollection[0];
                }
                return activity_type_ex;

            }
        }

        /// <summary>
        /// Перевизначення методу повернення текстового еквіваленту
        /// об"єкту.
        /// </summary>
        public override string ToString()
        {
            // The property is read twice, so one call can load and search the directory twice.
            // Without a resolved line the base class text is returned.
            if (Activity_type_ex != null)
            {
                return Activity_type_ex.ToString();
            }
            return base.ToString();
        }
		
		public override bool Equals(object aObj)
		{
            ACTIVITY_KIND diffObj = aObj as ACTIVITY_KIND;
			if(diffObj != null)
			{
				// Nullable Equals treats two nulls as equal. Primary_activity maps null to
				// String.Empty, so a null text equals an empty one.
				if (diffObj.Activity_type.Equals(this.Activity_type))
				{
					if (diffObj.Change_type.Equals(this.Change_type))
					{
						if (diffObj.Primary_activity.Equals(this.Primary_activity))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// The hash combines the fields compared in Equals, so equal objects hash alike.
			unchecked
			{
				int hash = Activity_type.GetHashCode();
				hash = hash * 31 + Change_type.GetHashCode();
				return hash * 31 + Primary_activity.GetHashCode();
			}
		}		
    }
}
