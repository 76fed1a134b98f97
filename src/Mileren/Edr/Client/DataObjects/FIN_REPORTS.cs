/*
 * Holds one financial reporting entry mapped to the database object and table types named in the
 * OraTypeMapping attribute, with each field exposed under the DEFAULT or EXTENDED view by its
 * DataView attribute. Numeric and string codes are stored as plain values, and their dictionary
 * entries are looked up lazily through DataAdapter and cached. Each code setter clears its cache,
 * so the next read of the matching _ex property resolves the new code. Setting Ak_Ak_Id instead
 * resolves the activity kind at once. The subreport collection is created on first read, so
 * callers never receive a null collection.
 */
#region Using directives

using System;
using Mileren.MELREZA.Common;

#endregion

namespace Mileren.Edr.Client.DataObjects
{
    [OraTypeMapping("TO_FIN_REPORTS", "TT_FIN_REPORTS")]
    public class FIN_REPORTS : DataClass, IDataClass, ICloneable
    {
        
        /// <summary>
        /// Backing field for finActivity_kinds; the Ak_Ak_Id setter assigns it, and a null value is
        /// replaced by an empty factory instance when it is read.
        /// </summary>
        private IDataClass activity_kinds;
        private IDataClassCollection fin_subreports;
        private DateTime? fin_date;
        private Double? type_id;
        private IDataClass type_ex;
        private string sub_type_id;
        private IDataClass sub_type_ex;
        private int is_empty;
        private Double? ak_ak_id;


        /// <summary>
        /// A plain stored integer; the IsEmpty property below does not read it and is derived from
        /// Type_Id instead.
        /// </summary>
        [DataView("DEFAULT", "is_empty", FTEnum.ftInt32, StreamerAccess.ReadWrite)]
        public int Is_empty
        {
            get { return is_empty; }
            set
            {
                is_empty = value;
            }
        }

        /// <summary>
        /// Вид деятельности лица - множественный выбор [D3, N]
        /// </summary>
        [DataView("DEFAULT", "ak_ak_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Ak_Ak_Id
        {
            get
            {
                return ak_ak_id;
            }
            set
            {
                ak_ak_id = value;
                // Every assignment reloads the activity kind list and searches it by the new id.
                // Exactly one match sets finActivity_kinds; no match or several matches leave it
                // null, which its getter then turns into a new empty instance.
                IDataClassCollection col = DataAdapter.LoadActivityKinds(null).Find(ak_ak_id);
                if (col != null && col.Count == 1)
                {
                    this.finActivity_kinds = col[0];
                }
                else
                {
                    this.finActivity_kinds = null;
                }
            }
        }


        /// <summary>
        /// Код и название вида деятельности, полученные
        /// на основе ak_ak_id
        /// </summary>
        [DataView("DEFAULT", "finActivity_kinds", FTEnum.ftIDataClass, StreamerAccess.ReadWrite, typeof(ACTIVITY_KIND))]
        public IDataClass finActivity_kinds
        {
            get
            {
                // A null here, including one left by the Ak_Ak_Id setter, is replaced by a fresh
                // instance from DataClassFactory and kept, so reads never return null.
                if (activity_kinds == null)
                {
                    activity_kinds = DataClassFactory.CreateActivityKind();
                }
                return activity_kinds;
            }
            set
            {
                activity_kinds = value;
            }
        }


        /// <summary>
        /// Подотчёты
        /// </summary>
        [DataView("DEFAULT", "fin_subreports", FTEnum.ftIDataClassCollection, StreamerAccess.ReadWrite, typeof(FIN_SUBREPORTS))]
        public IDataClassCollection Fin_SubReports
        {
            get
            {
                // Created lazily and kept, so subreports can be added through this property
                // without assigning a collection first.
                if (fin_subreports == null)
                {
                    fin_subreports = DCFactory.CreateDataClassCollection();
                }
                return fin_subreports;
            }
            set
            {
                fin_subreports = value;
            }
        }



        /// <summary>
        /// Дата подачи отчетности
        /// </summary>
        [DataView("DEFAULT", "fin_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public DateTime? FinDate
        {
            get
            {
                return fin_date;
            }
            set
            {
                fin_date = value;
            }
        }
        
        /// <summary>
        /// Вид сметно-договорной либо проектно-сметной документации
        /// </summary>
        [DataView("DEFAULT", "sub_type_Id", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Sub_Type_Id
        {
            get
            {
                return sub_type_id;
            }
            set
            {
                sub_type_id = value;
                // Clears the cached dictionary entry so Sub_Type_ex looks up the new code on its
                // next read instead of returning the entry for the old one.
                sub_type_ex = null;
            }
        }

        /// <summary>
        /// Условно-константная ссылка на листовое значение
        /// из коллекции отобранных
        /// </summary>
        [DataView("EXTENDED", "sub_type_id", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Sub_Type_ex
        {
            get
            {
                // While the cache is null, every read calls DataAdapter again with the current
                // sub_type_id.
                if (sub_type_ex == null)
                    {
                    sub_type_ex
                        = DataAdapter.GetDictInstance(
                            "FIN_REPORT_SUBTYPE", sub_type_id);
                    }
                return sub_type_ex;
            }
        }

        /// <summary>
        /// Форма СОФГП - множественный выбор:
        /// классификатор справочника fin_report_type
        /// </summary>
        [DataView("DEFAULT", "type_Id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public Double? Type_Id
        {
            get
            {
                return type_id;
            }
            set
            {
                type_id = value;
                // Invalidates type_ex, which pairs with the lazy FIN_REPORT_TYPE lookup in
                // Type_ex.
                type_ex = null;
            }
        }

        /// <summary>
        /// Условно-константная ссылка на листовое значение
        /// из коллекции отобранных
        /// </summary>
        [DataView("EXTENDED", "type_id", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Type_ex
        {
            get
            {
                if (type_ex == null)
                    {
                    type_ex
                        = DataAdapter.GetDictInstance(
                            "FIN_REPORT_TYPE", type_id);
                    }
                return type_ex;
            }
        }



        /// <summary>
        /// Hides the base IsEmpty rather than overriding it, so this getter applies only when the
        /// object is used through the FIN_REPORTS type. It is true only when Type_Id holds exactly
        /// 0; a null Type_Id or any other number gives false. The setter writes to the base
        /// property, which this getter does not read.
        /// </summary>
        public new bool IsEmpty
        {
            get
            {
                return Type_Id == 0 && Type_Id != null ;
            }
            set
            {
                base.IsEmpty = value;
            }
        }
    }
}
