/*
 * Flattens data-class objects and collections into one Hashtable of dotted upper-case keys, and
 * reads such a table back into objects. TransferData walks the fields a view exposes through
 * DCUtils.GetViewProperties and stores scalar values under "P.<NAME>.<FIELD>". Nested objects and
 * collections go to another HASHTABLE bridge whose PARAM_NAME extends the current name, and its
 * table is merged in through DCUtils.UniteHashtables. Collection items add a 1-based number to the
 * key, plus an OBJNAME entry naming the element's table type. ApplyData rebuilds the same keys
 * from PARAM_PREFIX and PARAM_NAME, recursing the same way and reading collection items by
 * counting up from 1. Once null or empty input is ruled out, each working overload throws
 * MissingParamException if PARAM_NAME is missing.
 */
using System;
using System.Collections;
using System.Reflection;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// TransferData asks DataBridgeFactory for its child bridges by this same name, "HASHTABLE".
    /// </summary>
    [BridgeType("HASHTABLE")]
    public class HashtableBridge:AbstractBridge, IDataBridge
    {
        /// <summary>
        /// Names the Params entry that holds the base name every key is built from; a child bridge
        /// gets the parent's name plus "." and the field name.
        /// </summary>
        public const string PARAM_NAME="PARAM_NAME";
        /// <summary>
        /// Names the Params entry holding the key prefix that ApplyData reads, falling back to "P."
        /// when it is absent; TransferData always writes "P.".
        /// </summary>
        public const string PARAM_PREFIX="PARAM_PREFIX";



        private HashtableBridge()
            : base()
        {
        }

        /// <summary>
        /// Scans the public members for a property whose DataViewAttribute names the given field.
        /// An exact view match is returned at once. A match under view "ALL" is only remembered, so
        /// the last such property is returned when no exact match exists, and null when neither
        /// occurs.
        /// </summary>
        private PropertyInfo FindProperty(string viewName, string fieldName)
        {
            PropertyInfo pi = null;
            MemberInfo[] msInfo = this.GetType().GetMembers();
            for (int j = 0; j < msInfo.Length; j++)
            {
                #region looking for prop with needed attribute

                if (msInfo[j].MemberType == MemberTypes.Property)
                {
                    object[] attributes = msInfo[j].GetCustomAttributes(typeof(DataViewAttribute), true);
                    if (attributes.Length > 0)
                    {
                        foreach (DataViewAttribute attr in attributes)
                        {
                            #region if attr corresponds to view

                            if (attr.ViewName == viewName &&
                                attr.FieldName == fieldName)
                            {
                                pi = this.GetType().GetProperty(msInfo[j].Name);
                                return pi;
                            }
                            else if (attr.ViewName == "ALL" &&
                                attr.FieldName == fieldName)
                            {
                                pi = this.GetType().GetProperty(msInfo[j].Name);
                            }

                            #endregion
                        }
                    }
                }

                #endregion
            }

            return pi;
        }

        #region IDataBridge Members

        public override object TransferData(IDataClass dc)
        {
            return TransferData(dc, "DEFAULT");
        }

        /// <summary>
        /// Returns a flat table for one object: scalar fields become upper-case
        /// "P.&lt;NAME&gt;.&lt;FIELD&gt;" entries, while nested objects and collections are handed
        /// to a child bridge named "&lt;NAME&gt;.&lt;FIELD&gt;", so their keys gain one more
        /// segment. A null object yields an empty table rather than null.
        /// </summary>
        public override object TransferData(IDataClass dc, string viewName)
        {
            Hashtable ht = new Hashtable();

            if (dc == null) { return ht; }

            if (!Params.Exists(PARAM_NAME)) { throw new MissingParamException("Ім'я НЕО-параметру не вказане."); }
            string PName = Params[PARAM_NAME].Value.ToString();

            // Maps each view property to its DataViewAttribute; only the attribute's FieldName is
            // used, both to read the value and to build the key.
            Hashtable dcviewprops = DCUtils.GetViewProperties(dc.GetType(), viewName);

            string currentKey = null;
            // One child bridge is created lazily and reused for every nested field, with only its
            // PARAM_NAME value changed between fields, so p must stay the Param returned when that
            // entry was added.
            IDataBridge btr = null;
            Param p=null;

            foreach (string key in dcviewprops.Keys)
            {
                DataViewAttribute attr = (DataViewAttribute)dcviewprops[key];

                string fieldname = attr.FieldName;
                object fieldvalue = dc[viewName, fieldname];

                if (fieldvalue != null)
                {
                    

                    string fieldvaluestr = fieldvalue as string;
                    IDataClass dcVal = fieldvalue as IDataClass;

                    if (dcVal != null)
                    {
                        // Nested objects flagged IsEmpty are left out, with no keys written for
                        // them, like null values.
                        if (!dcVal.IsEmpty)
                        {
                            if (btr == null)
                            {
                                btr = DataBridgeFactory.CreateBridge("HASHTABLE");
                                // Example: PName "ord" and field "cust" give the child name
                                // "ORD.CUST", so the child writes keys such as "P.ORD.CUST.NAME".
                                p = btr.Params.Add(PARAM_NAME, string.Format("{0}.{1}", PName, fieldname).ToUpper());
                            }
                            else
                            {
                                p.Value = string.Format("{0}.{1}", PName, fieldname).ToUpper();
                            }
                            Hashtable fieldHt = (Hashtable)btr.TransferData(dcVal, viewName);
                            ht = DCUtils.UniteHashtables(ht, fieldHt);
                        }
                    }
                    else if (fieldvalue is IDataClassCollection dcCollVal)
                    {
                        if (btr == null)
                        {
                            btr = DataBridgeFactory.CreateBridge("HASHTABLE");
                            p = btr.Params.Add(PARAM_NAME, string.Format("{0}.{1}", PName, fieldname).ToUpper());
                        }
                        else
                        {
                            p.Value = string.Format("{0}.{1}", PName, fieldname).ToUpper();
                        }
                        var resultHt = (Hashtable) btr.TransferData(dcCollVal, viewName);
                        ht = DCUtils.UniteHashtables(ht, resultHt);
                    }
                    else if (!(fieldvalue is string) || !string.IsNullOrEmpty(fieldvaluestr))
                    {
                        // Empty strings are skipped like nulls; any other value, non-strings
                        // included, is stored as is. Example: PName "ord" and field "num" give
                        // "P.ORD.NUM". Hashtable.Add throws if two view properties share a field
                        // name.
                        currentKey = string.Format("P.{0}.{1}", PName.ToUpper(), fieldname.ToUpper());
                        ht.Add(currentKey, fieldvalue);
                    }
                }
            }

            return ht;
        }

        public override object TransferData(IDataClassCollection dcs)
        {
            return TransferData(dcs, "DEFAULT");
        }

        /// <summary>
        /// Numbers the non-empty items from 1 and puts that number after the name, so field f of
        /// item n lands under "P.&lt;NAME&gt;.&lt;n&gt;.&lt;F&gt;", and nested values go to a child
        /// bridge named "&lt;NAME&gt;.&lt;n&gt;.&lt;F&gt;". A null collection returns null; an
        /// empty one returns an empty table.
        /// </summary>
        public override object TransferData(IDataClassCollection dcs, string viewName)
        {
            if (dcs == null) { return null; }

            Hashtable ht = new Hashtable();

            if (dcs.Count == 0) { return ht; }

            if (!Params.Exists(PARAM_NAME)) { throw new MissingParamException("Ім'я НЕО-параметру не вказане."); }
            string PName = Params[PARAM_NAME].Value.ToString();

            Hashtable viewProperties = null;
            Type tp = null;
            
            // Counts only items that are not IsEmpty. With items A, B (empty) and C, A gets 1 and
            // C gets 2, which keeps the numbers contiguous for the count-up read in ApplyData.
            int i = 1;

            foreach (IDataClass dc in dcs)
            {
                if (!dc.IsEmpty)
                {
                    tp = dc.GetType();

                    // The view's properties are read once, from the first non-empty item's type,
                    // and reused for every later item.
                    if (viewProperties==null){viewProperties = DCUtils.GetViewProperties(tp, viewName);}

                    foreach (string key in viewProperties.Keys)
                    {
                        object fieldvalue = dc[viewName, ((DataViewAttribute)viewProperties[key]).FieldName];

                        if (fieldvalue != null)
                        {
                            // A fresh child bridge is made for each nested field; its Params are
                            // cleared and given the full indexed name before each transfer.
                            IDataBridge btrfieldvalue = null;

                            IDataClass dcVal =fieldvalue as IDataClass;

                            if (dcVal != null)
                            {
                                if (btrfieldvalue == null)
                                {
                                    btrfieldvalue = DataBridgeFactory.CreateBridge("HASHTABLE");
                                }
                                btrfieldvalue.Params.Clear();
                                btrfieldvalue.Params.Add(PARAM_NAME, string.Format("{0}.{1}.{2}",
                                    PName.ToUpper(), i.ToString(), ((DataViewAttribute)viewProperties[key]).FieldName.ToUpper()));
                                var fieldHt = (Hashtable) btrfieldvalue.TransferData(dcVal, viewName);
                                ht = DCUtils.UniteHashtables(fieldHt,ht);
                            }
                            else if (fieldvalue is IDataClassCollection dcCollVal)
                            { 
                                if (btrfieldvalue==null) {btrfieldvalue=DataBridgeFactory.CreateBridge("HASHTABLE");} 
                                btrfieldvalue.Params.Clear();
                                btrfieldvalue.Params.Add(PARAM_NAME, string.Format("{0}.{1}.{2}",
                                    PName.ToUpper(), i.ToString(), ((DataViewAttribute)viewProperties[key]).FieldName.ToUpper()));
                                var fieldHt = (Hashtable) btrfieldvalue.TransferData(dcCollVal, viewName);
                                ht = DCUtils.UniteHashtables(fieldHt, ht);
                            }
                            else
                            {
                                if (!(fieldvalue is string) || !string.IsNullOrEmpty(fieldvalue as string))
                                {
                                    // Example: PName "ords", item 2, field "num" gives the key
                                    // "P.ORDS.2.NUM".
                                    ht.Add(string.Format("P.{0}.{1}.{2}",
                                        PName.ToUpper(), i.ToString(), ((DataViewAttribute)viewProperties[key]).FieldName.ToUpper()), fieldvalue);
                                }                               
                            }                            
                        }
                    }

                    i++;
                }
            }

            // The OBJNAME entry is added only when at least one key was written; by then tp holds
            // the type of the last non-empty item.
            if ((tp != null) && (ht.Count > 0))
            {
                string otmn=DCUtils.GetOraTypeMappingAttribute(tp).OraTblTypeName;
                string currkey="P."+PName+ ".OBJNAME";
                ht.Add(currkey,otmn);
            }

            return ht;
        }

        /// <summary>
        /// Fills one object from a table built the same way. Each view field's key is PARAM_PREFIX
        /// + "&lt;NAME&gt;.&lt;FIELD&gt;" in upper case. Scalars are copied or set to null, nested
        /// objects are rebuilt through a child bridge, and collections are refilled from the same
        /// table. Null data or a null object returns before PARAM_NAME is checked.
        /// </summary>
        public override void ApplyData(object data, IDataClass dc, string viewName)
        {
            Hashtable dct = data as Hashtable;
            if ((dct == null) || (dc == null)) { return; }

            if (!Params.Exists(PARAM_NAME)) { throw new MissingParamException("Ім'я НЕО-параметру не вказане."); }
            string PName = Params[PARAM_NAME].Value.ToString();

            string param_prefix = "P.";
            if (Params.Exists(PARAM_PREFIX)) { param_prefix = Params[PARAM_PREFIX].Value.ToString(); }

            Hashtable viewProps = DCUtils.GetViewProperties(dc.GetType(), viewName);

            IDataBridge btrch = null;
            string currentKey = null;

            foreach (string key in viewProps.Keys)
            {
                DataViewAttribute attr = (DataViewAttribute)viewProps[key];
                string fieldname = attr.FieldName;

                // Example: prefix "P.", PName "ord" and field "num" give "P.ORD.NUM", the key the
                // single-object TransferData writes.
                currentKey = string.Format(param_prefix +
                        "{0}.{1}", PName, fieldname).ToUpper();

                if (attr.FieldType == FTEnum.ftIDataClass)
                {
                    // The property is found by the attribute's field name, ignoring case. Its type
                    // needs a public parameterless constructor for Activator.CreateInstance. If no
                    // property is found, the field is left unchanged.
                    System.Reflection.PropertyInfo pi = dc.GetType().GetProperty(attr.FieldName,
                        BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.IgnoreCase | BindingFlags.Public);
                    IDataClass dcInstance = null;
                    if (pi != null)
                    {
                        dcInstance = Activator.CreateInstance(pi.PropertyType) as IDataClass;
                    }

                    if (dcInstance != null)
                    {
                        Hashtable subdct = new Hashtable();

                        foreach (string key1 in dct.Keys)
                        {
                            // Every key that begins with the field's key goes to the child, which
                            // then builds its own keys from "<NAME>.<FIELD>".
                            if (key1.StartsWith(currentKey))
                            {
                                subdct.Add(key1, dct[key1]);
                            }
                        }
                        if (subdct.Count > 0)
                        {
                            btrch = new HashtableBridge();
                            btrch.Params.Add(PARAM_NAME,  PName + "." +fieldname);
                            btrch.Params.Add(PARAM_PREFIX, param_prefix);
                            btrch.ApplyData(subdct, dcInstance, viewName);
                        }
                        // The new instance replaces the field, and the object is marked non-empty
                        // even when no key matched and the instance keeps its constructor
                        // defaults.
                        dc[viewName, fieldname] = dcInstance;
                        dc.IsEmpty = false;
                    }
                }
                else if (attr.FieldType == FTEnum.ftIDataClassCollection)
                {
                    btrch = new HashtableBridge();
                    btrch.Params.Add(PARAM_NAME,  PName + "." + fieldname);
                    btrch.Params.Add(PARAM_PREFIX, param_prefix);
                    // The existing collection is refilled in place; when it is null, the
                    // collection overload returns at once.
                    IDataClassCollection dcColl = dc[viewName, fieldname] as IDataClassCollection;
                    // The whole table is passed, since the collection overload finds its own items
                    // by number under "<NAME>.<FIELD>.".
                    btrch.ApplyData(dct, dcColl, attr.CollectionElementType, viewName);
                }
                else
                {
                    #region NOT A CLASS
                    // A scalar whose key is absent is set to null, so fields that TransferData
                    // skipped as null or empty strings come back as null, and IsEmpty is left as
                    // it was.
                    if (dct.ContainsKey(currentKey))
                    {
                        dc[viewName, fieldname] = dct[currentKey];
                        dc.IsEmpty = false;
                    }
                    #endregion
                    else
                    {
                        dc[viewName, fieldname] = null;
                    }
                }

                
            }
        }

        public override void ApplyData(object data, IDataClass dc)
        {
            ApplyData(data, dc, "DEFAULT");
        }

        /// <summary>
        /// Вантажить ВСЮ колекцію з однієї строки БД
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dcs"></param>
        /// <param name="dctype"></param>
        /// <param name="viewName"></param>
        public override void ApplyData(object data, IDataClassCollection dcs, Type dctype, string viewName)
        {
            // Отже, умови такі -- колекція, а ми вантажимо колекцію з однієї так званой строки БД
            // Тоді давай залізем до Хеша, знайдемо всі поля, котрі мають префікс `P.`
            // Далі читаємо їх по порядковим циферкам
            // Прочитане вантажимо в об'єкт із колекції
            // Кладемо об'єкт по черзі в колекцію та ідемо далі читати, не чіпаючи Хеш вище
            // В кінці колекція містить усі прочитані об'єкти

            if (dcs == null) { return; }
            // Clearing comes before the data checks, so null or empty data still leaves the
            // collection empty.
            dcs.Clear();

            Hashtable dct = data as Hashtable;
            if (dct == null || dcs == null || dctype == null || dct.Count==0) { return; }

            if (!Params.Exists(PARAM_NAME)) { throw new MissingParamException("Ім'я НЕО-параметру не вказане."); }
            string PName = Params[PARAM_NAME].Value.ToString();

            string param_prefix = "P.";
            if (Params.Exists(PARAM_PREFIX)) { param_prefix = Params[PARAM_PREFIX].Value.ToString(); }


            // define ctor
            System.Reflection.ConstructorInfo dBCtorInfo = dctype.GetConstructor(new Type[] { });
            // dctype needs a public parameterless constructor, since every item is made by
            // invoking it with no arguments.
            if (dBCtorInfo == null)
            {
                throw new BaseSystemException("Тип {0} не містить конструктора за умовчанням", dctype.Name);
            }

            IDataClass dcInstance = null;
            object[] prms = new object[] { };
            int dcCount = 1;

            string currentkey;
            bool leveldctFound;

            while (true)
            {
                dcInstance = (IDataClass)dBCtorInfo.Invoke(prms);
                // Example: prefix "P.", PName "ord" and dcCount 2 give "P.ORD.2."; the trailing
                // dot keeps item 2 from matching the keys of item 20.
                currentkey = string.Format(param_prefix +
                                "{0}.{1}.", PName, dcCount.ToString()).ToUpper();

                leveldctFound = false;
                foreach (string key in dct.Keys)
                {
                    if (key.StartsWith(currentkey))
                    {
                        HashtableBridge subbt = new HashtableBridge();
                        subbt.Params.Add(PARAM_NAME, string.Format("{0}.{1}", PName, dcCount.ToString()));
                        subbt.Params.Add(PARAM_PREFIX, param_prefix);
                        // The child receives the full table and the name "<NAME>.<n>", so it picks
                        // out keys such as "P.ORD.2.NUM" by itself.
                        subbt.ApplyData(data, dcInstance, viewName);
                        leveldctFound = true;
                        break;
                    }
                }

                if (leveldctFound)
                {
                    dcs.Add(dcInstance);
                }
                else
                {
                    // Reading stops at the first missing number, so an item after a gap in the
                    // numbering is never loaded.
                    break;
                }

                dcCount++;
            }
        }

        public override void ApplyData(object data, IDataClassCollection dcs, Type dctype)
        {
            ApplyData(data, dcs, dctype, "DEFAULT");
        }

        #endregion


    }
}
