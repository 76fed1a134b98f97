/*
 * Holds one financial document: a document type code, its lazily resolved dictionary entry, and a
 * collection of FIN_REPORTS_DATA indicators. The type setter clears the cached entry, so Type_ex
 * resolves the new code from the FIN_SUBREPORT_TYPE dictionary on its next read.
 */
#region Using directives

using System;
using Mileren.MELREZA.Common;
#endregion

namespace Mileren.Edr.Client.DataObjects
{
    /// <summary>
    /// Часть "Финансовые документы",  подчиненная элементу отбора "Виды деятельности"
    /// </summary>
    [OraTypeMapping("TO_FIN_SUBREPORTS", "TT_FIN_SUBREPORTS")]
    public class FIN_SUBREPORTS : DataClass, IDataClass, ICloneable
    {
        private IDataClassCollection fin_params;
        private Double? type_id;
        private IDataClass type_ex;

        /// <summary>
        /// Показатели из финансовых документов, обязательные для отражения в ЕГР ЮЛиЧП
        /// </summary>
        [DataView("DEFAULT", "fin_params", FTEnum.ftIDataClassCollection, StreamerAccess.ReadWrite, typeof(FIN_REPORTS_DATA))]
        public IDataClassCollection FinParams
        {
            get
            {
                // Created on first read and kept, so callers can add indicators without assigning
                // a collection.
                if (fin_params == null)
                {
                    fin_params = DCFactory.CreateDataClassCollection();
                }
                return fin_params;
            }
            set
            {
                fin_params = value;
            }
        }

        /// <summary>
        /// Код типа финансового документа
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
                // Without this reset, Type_ex would keep returning the entry for the previous
                // code.
                type_ex = null;
            }
        }

        /// <summary>        
        /// Вид финансового документа - множественный выбор:
        /// классификатор справочника finreportsubtype
        /// </summary>
        [DataView("EXTENDED", "type_id", FTEnum.ftIDataClass, StreamerAccess.Write)]
        public IDataClass Type_ex
        {
            get
            {
                // Stays null and is looked up again on each read until DataAdapter returns an
                // entry.
                if (type_ex == null)
                {
                    type_ex
                        = DataAdapter.GetDictInstance(
                            "FIN_SUBREPORT_TYPE", type_id);
                }
                return type_ex;
            }
        }



        /// <summary>
        /// True only when Type_Id holds exactly 0; a null code is not treated as empty. Because
        /// this hides the base member rather than overriding it, code that holds the object as a
        /// base type sees the base value instead.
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
