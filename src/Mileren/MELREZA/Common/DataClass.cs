/*
 * Base record type whose fields are reached by a view code and an attribute code rather than by
 * property name. The two-string indexer finds the property through reflection, matching
 * DataViewAttribute field names without regard to case within one exact view, and follows dotted
 * paths through nested records. Found properties and DEFAULT-view read-only flags are cached in
 * static dictionaries. Setting a field converts the value to the property type, refuses
 * Write-access fields, marks the record non-empty and raises OnAttributeChange. Clone and Assign
 * copy Read and ReadWrite fields, recursing into nested records and cloning collections that have
 * items.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Mileren.MELREZA.Common
{
    public abstract class DataClass : IDataClass
    {
        /// <summary>
        /// Raised after a value is set through the indexer, with the raw value passed in rather
        /// than the converted one. It is also raised on the target for copied fields during Clone,
        /// and for plain fields during Assign.
        /// </summary>
        public event EventHandler<DataClassEventArgs> OnAttributeChange;

        protected DataClass()
        {
            // A new record counts as empty until a field is set through the indexer or copied by
            // Clone or Assign.
            isEmpty = true;
        }

        private void FireAttributeChanged(string viewName, string code, object value)
        {
            if (OnAttributeChange != null)
                OnAttributeChange(this, new DataClassEventArgs(viewName, code, value));
        }

        #region Реализация интерфейса IDataClass
        private bool isEmpty;
        public bool IsEmpty
        {
            get { return isEmpty; }
            set { this.isEmpty = value; }
        }

        /// <summary>
        /// The single-code form always addresses the DEFAULT view.
        /// </summary>
        public object this[string AttributeCode]
        {
            get { return this["DEFAULT", AttributeCode]; }
            set { this["DEFAULT", AttributeCode] = value; }
        }

        public object this[string ViewCode, string AttributeCode]
        {
            // Returns null when no property in the view carries the code. A null link partway
            // through a dotted path throws a BaseSystemException instead.
            get
            {
                object instance = this;
                PropertyInfo pi = getProperty(ViewCode, AttributeCode, ref instance);
                if (pi != null)
                    return pi.GetValue(instance, null);
                return null;
            }
            set
            {
                // Every failure is rewrapped in a BaseSystemException whose message lists the
                // code, the view, the value and the value type. This includes the read-only
                // refusal, a null link in the path and conversion errors.
                try
                {
                    object instance = this;
                    PropertyInfo pi = getProperty(ViewCode, AttributeCode, ref instance);
                    // An unknown code is ignored: nothing is set and no event fires.
                    if (pi != null)
                    {
                        // Read-only is judged by the attribute for this view, so the same property
                        // can be writable in one view and refused in another.
                        if (IsPropReadOnly(pi, ViewCode))
                            throw new BaseSystemException("Атрибуту {0} не може бути надане значення - тільки для читання",
                                pi.Name);

                        object newVal;
                        Type t = pi.PropertyType;
                        // Conversion order: a non-null value for a string property becomes its
                        // ToString, DBNull becomes null, a value-type property whose type differs
                        // from the value's goes through Convert.ChangeType, and anything else is
                        // stored as given. For example, "42" set on an int property is stored as
                        // 42, and 42 set on a string property is stored as "42".
                        if (
                            (value != null) &&
                            (t == typeof(string))
                            )
                        {
                            newVal = value.ToString();
                        }
                        else if (value == DBNull.Value)
                        {
                            newVal = null;
                        }
                        else if (
                            (value != DBNull.Value) &&
                            (value != null) &&
                            (t.IsValueType) &&
                            (t != value.GetType())
                            )
                        {
                            // For a generic value type such as int?, the first type argument is
                            // the conversion target, and an empty string becomes null. So ""
                            // clears an int? field, while "7" sets it to 7.
                            if (t.IsGenericType)
                            {
                                Type[] types = t.GetGenericArguments();
                                if (
                                    (value.GetType() == typeof(string)) &&
                                    (((string)(value)).Length == 0))
                                    newVal = null;
                                else
                                    newVal = Convert.ChangeType(value, types[0]);
                            }
                            else
                                newVal = Convert.ChangeType(value, t);
                        }
                        else
                            newVal = value;

                        // With a dotted code, instance is the nested record that owns the final
                        // property, not this record.
                        pi.SetValue(instance, newVal, null);

                        // Both the nested owner and this record are marked non-empty, so a change
                        // made through a path also counts for the outer record.
                        IDataClass dc = instance as IDataClass;
                        if (dc != null)
                            dc.IsEmpty = false;

                        isEmpty = false;
                        this.FireAttributeChanged(ViewCode, AttributeCode, value);
                    }
                }
                catch (Exception ex)
                {
                    string mes = string.Format(
                        "An error occured while setting property" +
                        ".\nProperty name {0}" +
                        "\nView name {1}" +
                        "\nValue {2}" +
                        "\nValue type {3}",
                        AttributeCode,
                        ViewCode,
                        value == null ? "<null>" : value.ToString(),
                        value == null ? "<null>" : value.GetType().ToString()
                    );
                    throw new BaseSystemException(mes, ex);
                }
            }
        }

        /// <summary>
        /// Walks a dotted code one segment at a time. For "Owner.Name" it finds Owner on the
        /// current instance, replaces instance with its value, then finds Name on that object. On
        /// return, instance holds the owner of the final property, which is why it is passed by
        /// ref. Every segment is looked up in the same view.
        /// </summary>
        private static PropertyInfo getProperty(string ViewCode, string AttributeCode, ref object instance)
        {
            while (true)
            {
                // A null intermediate value throws. This check also runs on the first pass, where
                // instance is the record itself.
                if (instance == null)
                    throw new BaseSystemException("значення атрибуту '{0}.{1}' null",
                        ViewCode, AttributeCode);

                int i = AttributeCode.IndexOf(".");
                string currAttr;
                if (i > -1)
                {
                    currAttr = AttributeCode.Substring(0, i);
                    AttributeCode = AttributeCode.Substring(i + 1);
                }
                else
                {
                    currAttr = AttributeCode;
                    AttributeCode = String.Empty;
                }

                PropertyInfo pi = FindProperty(ViewCode, currAttr, instance);
                // A segment with no matching property ends the walk with null, even partway
                // through the path.
                if (pi == null)
                    return null;

                if (AttributeCode.Length == 0)
                    return pi;
                instance = pi.GetValue(instance, null);
            }
        }

        /// <summary>
        /// Cache of found properties, keyed "type:view:code" with the code exactly as given. The
        /// same field asked for in a different letter case therefore gets a separate entry. Misses
        /// are not stored, so an unknown code is searched again on every call.
        /// </summary>
        private static Dictionary<string, PropertyInfo> properties;
        private static PropertyInfo FindProperty(string ViewCode, string AttributeCode, object instance)
        {
            if (properties == null)
                properties = new Dictionary<string, PropertyInfo>();

            StringBuilder idBuilder = new StringBuilder(instance.GetType().ToString());
            idBuilder.Append(':');
            idBuilder.Append(ViewCode);
            idBuilder.Append(':');
            idBuilder.Append(AttributeCode);
            string id = idBuilder.ToString();

            if (properties.ContainsKey(id))
                return properties[id];

            // The first public instance property with a matching DataViewAttribute wins. The view
            // name must match exactly, while the field name is compared without case.
            foreach (PropertyInfo prop in instance.GetType().GetProperties(
                BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.Public))
            {
                foreach (DataViewAttribute attr in prop.GetCustomAttributes(
                    typeof(DataViewAttribute), true))
                {
                    if ((AttributeCode.ToUpper() == attr.FieldName.ToUpper())
                        && (ViewCode == attr.ViewName))
                    {
                        properties.Add(id, prop);
                        return prop;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Cached by PropertyInfo for the DEFAULT view only. Other views are looked up on every
        /// call.
        /// </summary>
        private static Dictionary<PropertyInfo, bool> readOnlyCache;

        protected static bool IsPropReadOnly(PropertyInfo pi)
        {
            return IsPropReadOnly(pi, "DEFAULT");
        }
        /// <summary>
        /// A property is read-only when its attribute for the view has Write access. A property
        /// with no attribute for that view counts as writable, and for DEFAULT that result is
        /// cached too.
        /// </summary>
        protected static bool IsPropReadOnly(PropertyInfo pi, string viewName)
        {
            if (readOnlyCache == null)
                readOnlyCache = new Dictionary<PropertyInfo, bool>();

            if (viewName == "DEFAULT" && readOnlyCache.ContainsKey(pi))
                return readOnlyCache[pi];

            foreach (DataViewAttribute item in pi.GetCustomAttributes(typeof(DataViewAttribute), true))
            {
                if (item.ViewName == viewName)
                {
                    // Write marks a field that is only written out (a computed lookup): it cannot
                    // be set. Read and ReadWrite fields are read in, so they can.
                    bool readOnly = item.AccessMode == StreamerAccess.Write;
                    if (viewName == "DEFAULT")
                        readOnlyCache.Add(pi, readOnly);
                    return readOnly;
                }
            }
            if (viewName == "DEFAULT")
                readOnlyCache.Add(pi, false);
            return false;
        }

        /// <summary>
        /// Maps null to DBNull.Value and passes any other value through. It is the reverse of the
        /// DBNull-to-null step in the indexer setter.
        /// </summary>
        protected static object DbNull(object value)
        {
            return value == null ? DBNull.Value : value;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies only fields marked Read or ReadWrite. Nested records are cloned deeply, and
        /// collections are cloned only when they are not empty. Change events fire on the copy.
        /// </summary>
        public object Clone()
        {
            if (this == null)
                return null;

            // The copy is made by DCFactory from this record's runtime type, and
            // DCUtils.GetProperties of that same type supplies the properties to walk.
            IDataClass result = DCFactory.CreateDataClass(this.GetType());
            DataClass resultDC = (DataClass)result;
            Type tSource = this.GetType();
            object[] tIndex = new object[] { };
            foreach (PropertyInfo p in DCUtils.GetProperties(tSource))
            {
                foreach (DataViewAttribute attr in p.GetCustomAttributes(
                    typeof(DataViewAttribute), true))
                {
                    // Fields with Write access are skipped. A property that carries several
                    // attributes, one per view, is copied once for each Read or ReadWrite
                    // attribute.
                    if ((attr.AccessMode == StreamerAccess.Read)
                        || (attr.AccessMode == StreamerAccess.ReadWrite))
                    {
                        try
                        {
                            if (attr.FieldType == FTEnum.ftIDataClass)
                            {
                                IDataClass objSource = DCUtils.ConvertToDC(
                                    p.GetValue(this, tIndex));
                                // A DEPENDANT field that is null gives a null objSource, which
                                // is copied as null.
                                IDataClass objCopy = objSource == null ? null : (IDataClass)objSource.Clone();
                                p.SetValue(result, objCopy, tIndex);
                                resultDC.FireAttributeChanged(attr.ViewName, p.Name, objCopy);
                            }
                            else if (attr.FieldType == FTEnum.ftIDataClassCollection)
                            {
                                IDataClassCollection dcColl = p.GetValue(this, tIndex) as IDataClassCollection;
                                // A null or empty collection leaves the copy's own value for that
                                // property unchanged.
                                if ((dcColl != null) && (dcColl.Count > 0))
                                {
                                    p.SetValue(result, dcColl.Clone() as IDataClassCollection, tIndex);
                                    resultDC.FireAttributeChanged(attr.ViewName, p.Name, dcColl);
                                }
                            }
                            else
                            {
                                object val = p.GetValue(this, tIndex);
                                p.SetValue(result, val, tIndex);
                                resultDC.FireAttributeChanged(attr.ViewName, p.Name, val);
                            }
                            // The copy is marked non-empty after any copied field, even when the
                            // copied value was null.
                            resultDC.isEmpty = false;
                        }
                        catch (Exception ex)
                        {
                            throw new BaseSystemException("помилка при копіюванні об'єкта", ex);
                        }
                    }
                }
            }

            return result;
        }

        public void Assign(IDataClass source)
        {
            Assign(source, null);
        }
        /// <summary>
        /// Copies by property name. Each source property is paired with a target property of the
        /// same name and type, and only target attributes with Read or ReadWrite access are copied.
        /// Names in attrNamesToExclude are skipped, compared without case, and any failure is
        /// rewrapped in a BaseSystemException.
        /// </summary>
        public void Assign(IDataClass source, string[] attrNamesToExclude)
        {
            if (source == null)
                throw new ParamIsNullException("source");

            Type tSource = GetType();
            object[] tIndex = new object[] { };
            ParameterModifier[] tModifier = new ParameterModifier[] { };
            bool exclude;
            foreach (PropertyInfo pSource in DCUtils.GetProperties(source.GetType()))
            {
                exclude = false;
                if (attrNamesToExclude != null)
                    foreach (string attrName in attrNamesToExclude)
                        if (string.Compare(pSource.Name, attrName, true) == 0)
                        {
                            exclude = true;
                            break;
                        }

                if (!exclude)
                {
                    PropertyInfo pTarget = tSource.GetProperty(
                        pSource.Name,
                        BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.Public,
                        null,
                        pSource.PropertyType,
                        Type.EmptyTypes,
                        tModifier);
                    if (pTarget != null)
                        foreach (DataViewAttribute attr in pTarget.GetCustomAttributes(
                            typeof(DataViewAttribute), true))
                        {
                            if ((attr.AccessMode == StreamerAccess.Read)
                                || (attr.AccessMode == StreamerAccess.ReadWrite))
                            {
                                try
                                {
                                    // A nested record is not replaced: the nested value already on
                                    // this record receives Assign from the source's nested value.
                                    // No change event fires for nested records or collections
                                    // here, only for plain fields.
                                    if (attr.FieldType == FTEnum.ftIDataClass)
                                    {
                                        IDataClass target = DCUtils.ConvertToDC(pTarget.GetValue(this, tIndex));
                                        IDataClass src = DCUtils.ConvertToDC(pSource.GetValue(source, tIndex));
                                        target.Assign(src);
                                    }
                                    else if (attr.FieldType == FTEnum.ftIDataClassCollection)
                                    {
                                        IDataClassCollection dcColl = pSource.GetValue(source, tIndex) as IDataClassCollection;
                                        // As in Clone, a null or empty source collection leaves
                                        // this record's collection as it was. Otherwise this
                                        // record gets a clone, not the source's instance.
                                        if ((dcColl != null) && (dcColl.Count > 0))
                                            pTarget.SetValue(this, dcColl.Clone() as IDataClassCollection, tIndex);
                                    }
                                    else
                                    {
                                        object val = pSource.GetValue(source, tIndex);
                                        pTarget.SetValue(this, val, tIndex);
                                        FireAttributeChanged(attr.ViewName, pTarget.Name, val);
                                    }
                                    // Set after each copied field, so one copied field is enough
                                    // to make the record non-empty.
                                    isEmpty = false;
                                }
                                catch (Exception ex)
                                {
                                    throw new BaseSystemException("помилка при копіюванні об'єкта", ex);
                                }
                            }
                        }
                }
            }
        }
        #endregion
    }
}
