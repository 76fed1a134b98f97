/*
 * Implements IDataClass as a flat Hashtable that maps attribute codes to values. Dotted codes
 * reach into nested IDataClass values stored in the table. Assign fills the table from another
 * data class's DEFAULT-view properties and raises OnAttributeChange for each value it copies.
 * Writes through the indexer raise no event. Clone makes a new instance over a shallow copy of the
 * table.
 */
using System;
using System.Collections;
using System.Reflection;

using Mileren.MELREZA.Common;

namespace Mileren.MELREZA.Common
{
    public class HashtableClass : IDataClass, ICloneable
    {
        private Hashtable tbl;
        /// <summary>
        /// Цей екземпляр копіює всі атрибути з екземпляру
        /// <paramref name="source"/>
        /// якщо його атрибути присутні в контексті DEFAULT
        /// </summary>
        /// <param name="source">джерело даних</param>
        public void Assign(IDataClass source)
        {
            Assign(source, null);
        }
        public void Assign(IDataClass source, string[] attrNamesToExclude)
        {
            // Self-assignment returns before the null check.
            if (Object.ReferenceEquals(this, source)) return;
            if (source == null)
                throw new ParamIsNullException("source");

            object[] nullArray = new object[]{};
            bool exclude;
            Object attrValue;
            // The DEFAULT view decides which properties qualify. Every DataViewAttribute on such a
            // property is then used, so one property can be stored under several FieldNames.
            foreach (PropertyInfo pinfo in DCUtils.GetProperties(source.GetType()))
            {
                exclude = false;
                if (attrNamesToExclude != null)
                {
                    foreach (string attrName in attrNamesToExclude)
                    {
                        // Exclusions ignore case, so excluding name skips a property called Name.
                        if (String.Compare(pinfo.Name, attrName, true) == 0)
                        {
                            exclude = true;
                            break;
                        }
                    }
                }
                if (exclude) continue;
                foreach (DataViewAttribute valueAttr in
                    pinfo.GetCustomAttributes(typeof(DataViewAttribute), true))
                {
                    try
                    {
                        attrValue = pinfo.GetValue(source, nullArray);
                        this[valueAttr.FieldName] = attrValue;
                        this.FireAttributeChangeEvent(valueAttr.ViewName, pinfo.Name, attrValue);
                    }
                    catch (Exception ex)
                    {
                        // A failure stops the copy, but values already stored stay in this
                        // instance.
                        throw new BaseSystemException(
                            "помилка при копіюванні об'єкта",
                            ex);
                    }
                }
            }
        }
        #region IDataClass Members
        /// <summary>
        /// Подія, яка виникає після зміни атрибуту об'єкта
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event EventHandler<DataClassEventArgs> OnAttributeChange;
        private void FireAttributeChangeEvent(string viewName, string code, Object value)
        {
            if (OnAttributeChange != null)
                OnAttributeChange(
                    this,
                    new DataClassEventArgs(viewName, code, value));
        }

        /// <summary>
        /// The full code is tried first. Otherwise the code splits at its first dot: addr.city
        /// reads city from the IDataClass stored under addr, and that lookup may split again for
        /// deeper paths.
        /// </summary>
        public Object this[string AttributeCode]
        {
            get 
            {
                if (AttributeCode == null) return null;
                if (tbl.ContainsKey(AttributeCode))
                    return tbl[AttributeCode];

                int dotpos = AttributeCode.IndexOf(".");
                string propCode;
                
                if (dotpos > -1)
                {
                    propCode = AttributeCode.Substring(0, dotpos);
                    AttributeCode = AttributeCode.Substring(dotpos + 1);
                }
                else
                {
                    propCode = AttributeCode;
                    AttributeCode = String.Empty;
                }

                if (tbl.ContainsKey(propCode))
                    if (tbl[propCode] is IDataClass)
                        return ((IDataClass)tbl[propCode])[AttributeCode];


                // An absent key, or a dotted path whose first part is missing or is not an
                // IDataClass, reads as null, the same as a stored null.
                return null;
            }
            set 
            {
                if (AttributeCode == null) return;
                // An existing key is overwritten and a new undotted code is added. A new dotted
                // code is only forwarded to an existing nested IDataClass, and otherwise nothing
                // is stored.
                if (tbl.ContainsKey(AttributeCode))
                {
                    tbl[AttributeCode] = value;
                    return;
                }

                int dotpos = AttributeCode.IndexOf(".");
                string propCode;

                if (dotpos > -1)
                {
                    propCode = AttributeCode.Substring(0, dotpos);
                    AttributeCode = AttributeCode.Substring(dotpos + 1);
                }
                else
                {
                    tbl.Add(AttributeCode, value);
                    return;
                }

                if (tbl.ContainsKey(propCode))
                    if (tbl[propCode] is IDataClass)
                        ((IDataClass)tbl[propCode])[AttributeCode] = value;
            }
        }
        /// <summary>
        /// Повертає або встановлює значення атрибуту,
        /// що відповідає значенню ViewCode та AttributeCode.
        /// </summary>
        /// <remarks>
        /// в якості роздільника залишена подвійна двокрапка для забезпечення
        /// сумісності з версією до .Net 2.0.
        /// </remarks>
        public Object this[string ViewCode, string AttributeCode]
        {
            // The joined code holds no dot, so it works as one flat key. For example, view EDIT
            // and attribute NAME use the key EDIT::NAME.
            get { return this[ViewCode + "::" + AttributeCode]; }
            set { this[ViewCode + "::" + AttributeCode] = value; }
        }

        public bool IsEmpty
        {
            get { return tbl.Count == 0; }
            // Setting false does nothing, and only true clears the table.
            set 
            { 
                if (value)
                    tbl.Clear();
                
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            HashtableClass hcls = new HashtableClass();
            // Hashtable.Clone copies references, so nested data classes are shared with the copy.
            // OnAttributeChange subscribers are not carried over to it.
            hcls.tbl = (Hashtable)this.tbl.Clone();
            return hcls;
        }

        #endregion
        public HashtableClass()
        {
            tbl = new Hashtable();
        }
    }
}
