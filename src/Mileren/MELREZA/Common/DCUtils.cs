/*
 * Reflection helpers for data classes. They pick out the public properties marked with
 * DataViewAttribute for a view name, read type-level and property-level attributes, and convert or
 * create IDataClass instances. The two view lookups cache their results in static dictionaries
 * keyed by the type name, a colon and the view name. Each type and view pair is therefore scanned
 * once, and later calls get the same array or Hashtable instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

namespace Mileren.MELREZA.Common
{
    [AttributeUsage(AttributeTargets.Class, 
        AllowMultiple=false,
        Inherited = true)]
    public sealed class OraTypeMappingAttribute : Attribute
    {
        private string oraObjTypeName;
        private string oraTblTypeName;

        public string OraObjTypeName
        {
            get { return oraObjTypeName; }
        }
        public string OraTblTypeName
        {
            get { return oraTblTypeName; }
        }

        public OraTypeMappingAttribute(
            string oraObjTypeName,
            string oraTblTypeName)
        {
            // Both names are stored upper-cased, so obj_t reads back as OBJ_T. Null stays null.
            this.oraObjTypeName = oraObjTypeName == null ? null : oraObjTypeName.ToUpper();
            this.oraTblTypeName = oraTblTypeName == null ? null : oraTblTypeName.ToUpper();
        }
    }
    public static class DCUtils
    {
        private static Dictionary<string, PropertyInfo[]> properties;
        private static Dictionary<string, Hashtable> viewProperties;
        public static IDataClass ConvertToDC(object source)
        {
            // Null passes through as null. A non-null object that is not an IDataClass throws
            // instead of being dropped.
            if (source == null) return null;
            IDataClass result = source as IDataClass;
            if (result == null)
                throw new ParamIsOfWrongTypeException("source", 
                    typeof(IDataClass),
                    source.GetType());
            return result;
        }

        public static IDataClass CreateFromType(Type type)
        {
            // Unlike ConvertToDC, a null type or a type not assignable to IDataClass gives null. A
            // valid type is built with its parameterless constructor.
            if (type == null) return null;
            if (! typeof(IDataClass).IsAssignableFrom(type)) return null;
            return (IDataClass)Activator.CreateInstance(type);
        }
        /// <summary>
        /// Builds a new table by copying x, then y. A key present in both makes Hashtable.Add
        /// throw, so {a:1} with {a:2} fails, while {a:1} with {b:2} gives both entries.
        /// </summary>
        public static Hashtable UniteHashtables(Hashtable x, Hashtable y)
        {
            Hashtable result = new Hashtable();
            if (x != null)
                foreach (DictionaryEntry xEntry in x)
                    result.Add(xEntry.Key, xEntry.Value);
            if (y != null)
                foreach (DictionaryEntry yEntry in y)
                    result.Add(yEntry.Key, yEntry.Value);
            return result;
        }

        public static PropertyInfo[] GetProperties(Type type, string viewName)
        {
            if (properties == null)
                properties = new Dictionary<string, PropertyInfo[]>();
            // The cached array is returned itself, so a change a caller makes to it is seen by
            // every later caller.
            if (properties.ContainsKey(type.ToString() + ":" + viewName))
                return properties[type.ToString() + ":" + viewName];
            List<PropertyInfo> lstPInfo = new List<PropertyInfo>();
                        
            PropertyInfo[] propInfos = type.GetProperties(
                BindingFlags.Instance | 
                BindingFlags.Public | 
                BindingFlags.GetProperty);
            foreach (PropertyInfo pInfo in propInfos)
            {
                // A property is added once for each of its DataViewAttributes whose ViewName
                // equals this view exactly. The name ALL gets no special treatment here, unlike in
                // GetViewProperties.
                foreach (DataViewAttribute viewAttr in pInfo.GetCustomAttributes(
                    typeof(DataViewAttribute),true))
                    if (viewAttr.ViewName == viewName)
                            lstPInfo.Add(pInfo);
            }

            PropertyInfo[] result = lstPInfo.ToArray();
            properties.Add(type.ToString() + ":" + viewName, result);
            return result;
        }
        internal static PropertyInfo[] GetProperties(Type type)
        {
            // HashtableClass.Assign uses this overload to decide which source properties to copy.
            return GetProperties(type, "DEFAULT");
        }

        internal static Attribute GetAttribute(
            PropertyInfo pi,
            Type attrType)
        {
            // Inherited attributes are included, and only the first match is returned.
            object[] attributes = pi.GetCustomAttributes(attrType, true);
            if (attributes == null || attributes.Length == 0)
                return null;
            return (Attribute)attributes[0];
        }

        internal static OraTypeMappingAttribute GetOraTypeMappingAttribute(Type type)
        {
            if (type == null)
                return null;
            OraTypeMappingAttribute[] attributes = (OraTypeMappingAttribute[])
                ((type.GetCustomAttributes(typeof(OraTypeMappingAttribute), true)));
            if (attributes.Length == 0)
                return null;
            return attributes[0];
        }
        public static Hashtable GetViewProperties(Type dctype, string viewName)
        {
            if (viewProperties == null)
                viewProperties = new Dictionary<string, Hashtable>();
            if (viewProperties.ContainsKey(dctype.ToString() + ":" + viewName))
                return viewProperties[dctype.ToString() + ":" + viewName];

            Hashtable result = new Hashtable();
            
            MemberInfo[] mInfos = dctype.GetMembers();
            object[] dataViewAttributes;
            for (int i = 0; i < mInfos.Length; i++)
            {
                // Перевіряємо чи це атрибут об'єкту
                if (mInfos[i].MemberType == MemberTypes.Property)
                {
                    dataViewAttributes = mInfos[i].GetCustomAttributes(
                        typeof(DataViewAttribute), true);
                    if (dataViewAttributes.Length > 0)
                    {
                        // The name goes in with a null placeholder and is removed below if no
                        // attribute suits the view.
                        result.Add(mInfos[i].Name, null);
                        // An exact view match wins and stops the scan. An ALL attribute is only a
                        // fallback and is replaced by a later exact match. For example, attributes
                        // [ALL, EDIT] give EDIT for view EDIT and ALL for view LIST.
                        foreach (DataViewAttribute va in dataViewAttributes)
                        {
                            if (va.ViewName == viewName)
                            {
                                result[mInfos[i].Name] = va;
                                break;
                            }
                            if (va.ViewName == "ALL")
                            {
                                result[mInfos[i].Name] = va;
                            }
                        }
                        if (result[mInfos[i].Name] == null)
                            result.Remove(mInfos[i].Name);
                    }
                }
            }

            viewProperties.Add(dctype.ToString() + ":" + viewName, result);
            return result;
        }
    }
}
