/*
 * Holds the data objects for filtering a report, recording a request and listing certificate
 * signers. Most public properties carry a DataViewAttribute that gives a view name, a field name,
 * a field kind and an access mode. DEFAULT entries are read-write values. EXTENDED entries are
 * read-only lookups that turn a numeric code into a dictionary object through DataAdapter. Nested
 * objects and collections are created on first read, so those getters never return null.
 * REPORT_PARAM wraps one REPORT_CRITERION with a collection and a date range, REQUEST embeds two
 * SUBJECT_DATA objects, and Signers keeps its certificates in a private list.
 */
namespace Mileren.Edr.Client.DataObjects {
    using Mileren.Edr.Client.DataObjects;
    using Mileren.MELREZA.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    
    
    /// <summary>
    /// Filter settings kept as pairs of a chk_ flag and the value it goes with, such as Chk_rf_num
    /// with Rf_num or Chk_rep_id with Rep_id. Some flags, like Chk_sbj_data, Chk_name_behalf or
    /// Chk_branch_code, have no value field of their own in this class. Nothing in this class reads
    /// the flags, so how a flag relates to its value is left to whatever consumes the criterion.
    /// </summary>
    internal class REPORT_CRITERION : Mileren.MELREZA.Common.DataClass, Mileren.MELREZA.Common.IDataClass, System.ICloneable {
        
        private System.Nullable<int> chk_req_id;
        
        /// <summary>
        /// Identifiers and codes here are nullable doubles, matching the ftDouble tag on their
        /// properties, and null means no value was given.
        /// </summary>
        private System.Nullable<double> req_id;
        
        private System.Nullable<int> chk_req_op_id;
        
        private System.Nullable<double> op_id;
        
        private System.Nullable<double> rn_id;
        
        private System.Nullable<int> chk_rf_id;
        
        private System.Nullable<double> rf_id;
        
        private System.Nullable<int> chk_rf_num;
        
        private string rf_num;
        
        private System.Nullable<int> chk_sbj_data;
        
        private System.Nullable<int> chk_activity_address;
        
        private System.Nullable<double> activity_type;
        
        /// <summary>
        /// Stays null until Address is first read or assigned, because the getter creates the
        /// object on demand.
        /// </summary>
        private ADDRESS address;
        
        private System.Nullable<int> chk_natural_name;
        
        private string natural_surname;
        
        private string natural_name;
        
        private System.Nullable<int> chk_natural_name_address;
        
        private System.Nullable<int> chk_natural_code_passport;
        
        private string natural_code;
        
        private PASSPORT passport;
        
        private System.Nullable<int> chk_cert;
        
        private string cert_series;
        
        private string cert_number;
        
        private System.Nullable<int> chk_name_behalf;
        
        private System.Nullable<int> chk_code_behalf;
        
        private System.Nullable<int> chk_legal_name;
        
        private System.Nullable<double> legal_olf;
        
        private string legal_name;
        
        private System.Nullable<int> chk_legal_name_address;
        
        private System.Nullable<int> chk_legal_code;
        
        private string legal_code;
        
        private System.Nullable<int> chk_code_legal_founder;
        
        private System.Nullable<int> chk_name_legal_founder;
        
        private System.Nullable<int> chk_branch_code;
        
        private System.Nullable<int> chk_legal_code_branch_address;
        
        private System.Nullable<int> chk_legal_name_branch_address;
        
        private System.Nullable<int> chk_rep_id;
        
        private System.Nullable<int> rep_id;
        
        private System.Nullable<int> chk_exact_legal_name;
        
        private System.Nullable<int> chk_exact_natural_name;
        
        /// <summary>
        /// Cache for the OLF_TYPE entry that matches legal_olf. The Legal_olf setter sets it to
        /// null, so the next Legal_olf_ex read looks the entry up again.
        /// </summary>
        private IDataClass legal_olf_ex;
        
        /// <summary>
        /// Holds the last activity-kind entry that Activity_type_ex matched to activity_type.
        /// </summary>
        private IDataClass activity_type_ex;
        
        /// <summary>
        /// The constructor sets nothing. Every field starts null, and nested objects appear only
        /// when their getters run.
        /// </summary>
        public REPORT_CRITERION() {
        }
        
        /// <summary>
        /// Typed as a nullable int yet tagged ftBool in its attribute. Every Chk_ property in this
        /// class follows the same pattern, so a flag is stored as an integer or left null.
        /// </summary>
        [DataViewAttribute("DEFAULT", "chk_req_id", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_req_id {
            get {
                return this.chk_req_id;
            }
            set {
                this.chk_req_id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "req_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Req_id {
            get {
                return this.req_id;
            }
            set {
                this.req_id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_req_op_id", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_req_op_id {
            get {
                return this.chk_req_op_id;
            }
            set {
                this.chk_req_op_id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "op_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Op_id {
            get {
                return this.op_id;
            }
            set {
                this.op_id = value;
            }
        }
        
        /// <summary>
        /// Unlike Req_id and Op_id, this value has no chk_ flag beside it.
        /// </summary>
        [DataViewAttribute("DEFAULT", "rn_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Rn_id {
            get {
                return this.rn_id;
            }
            set {
                this.rn_id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_rf_id", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_rf_id {
            get {
                return this.chk_rf_id;
            }
            set {
                this.chk_rf_id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "rf_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Rf_id {
            get {
                return this.rf_id;
            }
            set {
                this.rf_id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_rf_num", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_rf_num {
            get {
                return this.chk_rf_num;
            }
            set {
                this.chk_rf_num = value;
            }
        }
        
        /// <summary>
        /// The reference number is free text, while Rf_id is a numeric identifier. The two are
        /// stored separately, and neither setter touches the other.
        /// </summary>
        [DataViewAttribute("DEFAULT", "rf_num", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Rf_num {
            get {
                return this.rf_num;
            }
            set {
                this.rf_num = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_sbj_data", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_sbj_data {
            get {
                return this.chk_sbj_data;
            }
            set {
                this.chk_sbj_data = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_activity_address", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_activity_address {
            get {
                return this.chk_activity_address;
            }
            set {
                this.chk_activity_address = value;
            }
        }
        
        /// <summary>
        /// Assigning here leaves activity_type_ex as it is. Activity_type_ex repeats its lookup on
        /// every read unless both values are null.
        /// </summary>
        [DataViewAttribute("DEFAULT", "activity_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Activity_type {
            get {
                return this.activity_type;
            }
            set {
                this.activity_type = value;
            }
        }
        
        /// <summary>
        /// Returns null only when nothing is cached and Activity_type is null. Otherwise each read
        /// loads the whole activity-kind list through DataAdapter.LoadActivityKinds(null), narrows
        /// it with Find on activity_type and stores the first match. When Find yields nothing,
        /// whatever was cached before is returned, which is null on a first read.
        /// </summary>
        [DataViewAttribute("EXTENDED", "activity_type", FTEnum.ftNone, StreamerAccess.Read)]
        public Mileren.MELREZA.Common.IDataClass Activity_type_ex {
            get {
                if (((this.activity_type_ex == null) 
                            && (this.activity_type == null))) {
                    return null;
                }
                Mileren.MELREZA.Common.IDataClassCollection list = DataAdapter.LoadActivityKinds(null);
                list = list.Find(this.activity_type);
                // Only the first match is kept. If two entries share the code, the later one is
                // never returned.
                if ((((ICollection<IDataClass>)list).Count > 0)) {
                    this.activity_type_ex = ((IList<IDataClass>)list)[0];
                }
                return this.activity_type_ex;
            }
        }

        /// <summary>
        /// Reading never yields null. A missing address, including one set to null through the
        /// setter, is replaced with a new empty ADDRESS on the next read, and that object then
        /// stays attached to this criterion.
        /// </summary>
        [DataViewAttribute("DEFAULT", "address", FTEnum.ftNone, StreamerAccess.ReadWrite)]
        public ADDRESS Address {
            get {
                if ((this.address == null)) {
                    this.address = new ADDRESS();
                }
                return this.address;
            }
            set {
                this.address = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_natural_name", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_natural_name {
            get {
                return this.chk_natural_name;
            }
            set {
                this.chk_natural_name = value;
            }
        }
        
        /// <summary>
        /// Surname and name are held apart. Chk_natural_name and Chk_exact_natural_name are the
        /// flags that sit beside them.
        /// </summary>
        [DataViewAttribute("DEFAULT", "natural_surname", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Natural_surname {
            get {
                return this.natural_surname;
            }
            set {
                this.natural_surname = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "natural_name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Natural_name {
            get {
                return this.natural_name;
            }
            set {
                this.natural_name = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_natural_name_address", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_natural_name_address {
            get {
                return this.chk_natural_name_address;
            }
            set {
                this.chk_natural_name_address = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_natural_code_passport", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_natural_code_passport {
            get {
                return this.chk_natural_code_passport;
            }
            set {
                this.chk_natural_code_passport = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "natural_code", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Natural_code {
            get {
                return this.natural_code;
            }
            set {
                this.natural_code = value;
            }
        }
        
        /// <summary>
        /// Like Address, the getter creates an empty PASSPORT on first read, so callers can set
        /// passport fields without creating the object first.
        /// </summary>
        [DataViewAttribute("DEFAULT", "passport", FTEnum.ftNone, StreamerAccess.ReadWrite)]
        public PASSPORT Passport {
            get {
                if ((this.passport == null)) {
                    this.passport = new PASSPORT();
                }
                return this.passport;
            }
            set {
                this.passport = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_cert", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_cert {
            get {
                return this.chk_cert;
            }
            set {
                this.chk_cert = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "cert_series", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Cert_series {
            get {
                return this.cert_series;
            }
            set {
                this.cert_series = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "cert_number", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Cert_number {
            get {
                return this.cert_number;
            }
            set {
                this.cert_number = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_name_behalf", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_name_behalf {
            get {
                return this.chk_name_behalf;
            }
            set {
                this.chk_name_behalf = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_code_behalf", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_code_behalf {
            get {
                return this.chk_code_behalf;
            }
            set {
                this.chk_code_behalf = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_legal_name", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_legal_name {
            get {
                return this.chk_legal_name;
            }
            set {
                this.chk_legal_name = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "legal_olf", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Legal_olf {
            get {
                return this.legal_olf;
            }
            set {
                this.legal_olf = value;
                // Setting the cache to null makes Legal_olf_ex look up the new code. This happens
                // even when the same value is assigned again, which costs one more lookup.
                this.legal_olf_ex = null;
            }
        }
        
        /// <summary>
        /// A null result from GetDictInstance is not remembered, so while no entry matches, every
        /// read calls the dictionary again. The lookup also runs when Legal_olf is null and passes
        /// null as the code.
        /// </summary>
        [DataViewAttribute("EXTENDED", "legal_olf", FTEnum.ftNone, StreamerAccess.Read)]
        public Mileren.MELREZA.Common.IDataClass Legal_olf_ex {
            get {
                // The dictionary entry is fetched once and reused until Legal_olf is assigned.
                if ((this.legal_olf_ex == null)) {
                    this.legal_olf_ex = DataAdapter.GetDictInstance("OLF_TYPE", this.legal_olf);
                }
                return this.legal_olf_ex;
            }
        }
        
        [DataViewAttribute("DEFAULT", "legal_name", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Legal_name {
            get {
                return this.legal_name;
            }
            set {
                this.legal_name = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_legal_name_address", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_legal_name_address {
            get {
                return this.chk_legal_name_address;
            }
            set {
                this.chk_legal_name_address = value;
            }
        }
        
        /// <summary>
        /// The property is named Chk_legal_id_code, but its attribute and backing field use
        /// chk_legal_code. When renaming, keep the attribute string as it is, because the
        /// DataViewAttribute records that string and not the property name.
        /// </summary>
        [DataViewAttribute("DEFAULT", "chk_legal_code", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_legal_id_code {
            get {
                return this.chk_legal_code;
            }
            set {
                this.chk_legal_code = value;
            }
        }
        
        /// <summary>
        /// Same naming split as the flag above: the attribute names this field legal_code, while
        /// the property is Legal_id_code.
        /// </summary>
        [DataViewAttribute("DEFAULT", "legal_code", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Legal_id_code {
            get {
                return this.legal_code;
            }
            set {
                this.legal_code = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_code_legal_founder", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_code_legal_founder {
            get {
                return this.chk_code_legal_founder;
            }
            set {
                this.chk_code_legal_founder = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_name_legal_founder", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_name_legal_founder {
            get {
                return this.chk_name_legal_founder;
            }
            set {
                this.chk_name_legal_founder = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_branch_code", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_branch_code {
            get {
                return this.chk_branch_code;
            }
            set {
                this.chk_branch_code = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_legal_code_branch_address", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_legal_code_branch_address {
            get {
                return this.chk_legal_code_branch_address;
            }
            set {
                this.chk_legal_code_branch_address = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_legal_name_branch_address", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_legal_name_branch_address {
            get {
                return this.chk_legal_name_branch_address;
            }
            set {
                this.chk_legal_name_branch_address = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_rep_id", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_rep_id {
            get {
                return this.chk_rep_id;
            }
            set {
                this.chk_rep_id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "Rep_id", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Rep_id {
            get {
                return this.rep_id;
            }
            set {
                this.rep_id = value;
            }
        }
        
        /// <summary>
        /// The exact-name flags for legal and natural names are plain stored values, and no code
        /// here links them to Legal_name or Natural_name.
        /// </summary>
        [DataViewAttribute("DEFAULT", "chk_exact_legal_name", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_exact_legal_name {
            get {
                return this.chk_exact_legal_name;
            }
            set {
                this.chk_exact_legal_name = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "chk_exact_natural_name", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Chk_exact_natural_name {
            get {
                return this.chk_exact_natural_name;
            }
            set {
                this.chk_exact_natural_name = value;
            }
        }
    }
    
    /// <summary>
    /// Groups one REPORT_CRITERION with a collection of further entries and a begin and finish
    /// date. Neither date is required, and nothing here checks that begin_date comes before
    /// finish_date.
    /// </summary>
    internal class REPORT_PARAM : Mileren.MELREZA.Common.DataClass, Mileren.MELREZA.Common.IDataClass, System.ICloneable {
        
        private REPORT_CRITERION crit;
        
        private Mileren.MELREZA.Common.IDataClassCollection item;
        
        private System.Nullable<System.DateTime> begin_date;
        
        private System.Nullable<System.DateTime> finish_date;
        
        public REPORT_PARAM() {
        }
        
        /// <summary>
        /// Created empty on first read, so Crit.Chk_rf_num and similar settings can be set directly
        /// on a fresh REPORT_PARAM.
        /// </summary>
        [DataViewAttribute("DEFAULT", "crit", FTEnum.ftNone, StreamerAccess.ReadWrite)]
        public REPORT_CRITERION Crit {
            get {
                if ((this.crit == null)) {
                    this.crit = new REPORT_CRITERION();
                }
                return this.crit;
            }
            set {
                this.crit = value;
            }
        }
        
        /// <summary>
        /// Created through DCFactory.CreateDataClassCollection on first read, so callers can add to
        /// Item straight away. After null is assigned, the next read creates a new empty
        /// collection, so the getter never returns null.
        /// </summary>
        [DataViewAttribute("DEFAULT", "item", FTEnum.ftIDataClassCollection, StreamerAccess.ReadWrite)]
        public Mileren.MELREZA.Common.IDataClassCollection Item {
            get {
                if ((this.item == null)) {
                    this.item = DCFactory.CreateDataClassCollection();
                }
                return this.item;
            }
            set {
                this.item = value;
            }
        }
        
        /// <summary>
        /// Both dates are tagged ftDate and stay null until set.
        /// </summary>
        [DataViewAttribute("DEFAULT", "begin_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public System.Nullable<System.DateTime> Begin_date {
            get {
                return this.begin_date;
            }
            set {
                this.begin_date = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "finish_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public System.Nullable<System.DateTime> Finish_date {
            get {
                return this.finish_date;
            }
            set {
                this.finish_date = value;
            }
        }
    }
    
    /// <summary>
    /// Request record that its type-mapping attribute pairs with the names TO_REQUEST and
    /// TT_REQUEST. Five coded fields (Op_type, Way_of_receipt, Sender_type, Trust_type and
    /// Req_status) each have an _ex companion. The companion resolves the code to a dictionary
    /// object through DataAdapter.GetDictInstance, names the dictionary by an upper-case string,
    /// and keeps the result until the code is assigned again.
    /// </summary>
    [OraTypeMappingAttribute("TO_REQUEST", "TT_REQUEST")]
    public class REQUEST : Mileren.MELREZA.Common.DataClass, Mileren.MELREZA.Common.IDataClass, System.ICloneable {
        
        private System.Nullable<double> id;
        
        private System.Nullable<System.DateTime> req_date;
        
        private string reg_folder_num;
        
        private System.Nullable<double> op_type;
        
        private System.Nullable<double> way_of_receipt;
        
        private SUBJECT_DATA subject;
        
        private System.Nullable<double> sender_type;
        
        private string sender_type_extension;
        
        private SUBJECT_DATA sender;
        
        private string trust_num;
        
        private System.Nullable<System.DateTime> trust_date;
        
        private System.Nullable<double> trust_type;
        
        private string trust_publisher;
        
        private string letter_num;
        
        private System.Nullable<System.DateTime> letter_date;
        
        private System.Nullable<double> req_status;
        
        private System.Nullable<double> reg_folder_id;
        
        private System.Nullable<System.DateTime> op_date;
        
        /// <summary>
        /// A nullable int tagged ftBool at its property, in the same style as the chk_ flags of
        /// REPORT_CRITERION.
        /// </summary>
        private System.Nullable<int> sender_org_type;
        
        /// <summary>
        /// Caches for the dictionary objects behind the coded fields. Each is set to null by its
        /// code's setter and refilled by the matching _ex getter.
        /// </summary>
        private Mileren.MELREZA.Common.IDataClass op_type_ex;
        
        private Mileren.MELREZA.Common.IDataClass way_of_receipt_ex;
        
        private Mileren.MELREZA.Common.IDataClass sender_type_ex;
        
        private Mileren.MELREZA.Common.IDataClass trust_type_ex;
        
        private Mileren.MELREZA.Common.IDataClass req_status_ex;
        
        /// <summary>
        /// Like the other data classes, construction leaves every field null, and the getters fill
        /// Subject and Sender on demand.
        /// </summary>
        public REQUEST() {
        }
        
        [DataViewAttribute("DEFAULT", "id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "req_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public System.Nullable<System.DateTime> Req_date {
            get {
                return this.req_date;
            }
            set {
                this.req_date = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "reg_folder_num", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Reg_folder_num {
            get {
                return this.reg_folder_num;
            }
            set {
                this.reg_folder_num = value;
            }
        }
        
        /// <summary>
        /// Reg_folder_num and Reg_folder_id are independent values, and setting one does not update
        /// the other.
        /// </summary>
        [DataViewAttribute("DEFAULT", "reg_folder_id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Reg_folder_id {
            get {
                return this.reg_folder_id;
            }
            set {
                this.reg_folder_id = value;
            }
        }

        [DataViewAttribute("DEFAULT", "op_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Op_type {
            get {
                return this.op_type;
            }
            set {
                this.op_type = value;
                // Clearing after storing the code stops Op_type_ex from returning the entry for
                // the previous code. The cache is cleared even when the same code is assigned
                // again.
                this.op_type_ex = null;
            }
        }
        
        /// <summary>
        /// If GetDictInstance returns null, nothing is cached and later reads query again. With
        /// Op_type null, the lookup still runs and receives null.
        /// </summary>
        [DataViewAttribute("EXTENDED", "op_type", FTEnum.ftNone, StreamerAccess.Read)]
        public Mileren.MELREZA.Common.IDataClass Op_type_ex {
            get {
                // The first read fetches the OP_TYPE entry for the current Op_type and caches it
                // until Op_type is assigned.
                if ((this.op_type_ex == null)) {
                    this.op_type_ex = DataAdapter.GetDictInstance("OP_TYPE", this.op_type);
                }
                return this.op_type_ex;
            }
        }
        
        [DataViewAttribute("DEFAULT", "way_of_receipt", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Way_of_receipt {
            get {
                return this.way_of_receipt;
            }
            set {
                this.way_of_receipt = value;
                this.way_of_receipt_ex = null;
            }
        }
        
        [DataViewAttribute("EXTENDED", "way_of_receipt", FTEnum.ftNone, StreamerAccess.Read)]
        public Mileren.MELREZA.Common.IDataClass Way_of_receipt_ex {
            get {
                // Cached after the first read in the same way as Op_type_ex, until Way_of_receipt
                // is assigned.
                if ((this.way_of_receipt_ex == null)) {
                    this.way_of_receipt_ex = DataAdapter.GetDictInstance("WAY_OF_RECEIPT", this.way_of_receipt);
                }
                return this.way_of_receipt_ex;
            }
        }
        
        /// <summary>
        /// Subject and Sender are separate SUBJECT_DATA objects, each created empty on first read.
        /// The getters never share one instance between them, though a caller may assign the same
        /// object to both.
        /// </summary>
        [DataViewAttribute("DEFAULT", "subject", FTEnum.ftNone, StreamerAccess.ReadWrite)]
        public SUBJECT_DATA Subject {
            get {
                if ((this.subject == null)) {
                    this.subject = new SUBJECT_DATA();
                }
                return this.subject;
            }
            set {
                this.subject = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "sender_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Sender_type {
            get {
                return this.sender_type;
            }
            set {
                this.sender_type = value;
                this.sender_type_ex = null;
            }
        }
        
        [DataViewAttribute("EXTENDED", "sender_type", FTEnum.ftNone, StreamerAccess.Read)]
        public Mileren.MELREZA.Common.IDataClass Sender_type_ex {
            get {
                // Cached after the first read, until Sender_type is assigned.
                if ((this.sender_type_ex == null)) {
                    this.sender_type_ex = DataAdapter.GetDictInstance("SENDER_TYPE", this.sender_type);
                }
                return this.sender_type_ex;
            }
        }
        
        /// <summary>
        /// Free text kept beside Sender_type. Assigning Sender_type clears only sender_type_ex and
        /// leaves this text as it was.
        /// </summary>
        [DataViewAttribute("DEFAULT", "sender_type_extension", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Sender_type_extension {
            get {
                return this.sender_type_extension;
            }
            set {
                this.sender_type_extension = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "sender", FTEnum.ftNone, StreamerAccess.ReadWrite)]
        public SUBJECT_DATA Sender {
            get {
                if ((this.sender == null)) {
                    this.sender = new SUBJECT_DATA();
                }
                return this.sender;
            }
            set {
                this.sender = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "trust_num", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Trust_num {
            get {
                return this.trust_num;
            }
            set {
                this.trust_num = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "trust_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public System.Nullable<System.DateTime> Trust_date {
            get {
                return this.trust_date;
            }
            set {
                this.trust_date = value;
            }
        }
        
        /// <summary>
        /// Trust_num, Trust_date and Trust_publisher are plain values, and only this coded field
        /// has a dictionary companion.
        /// </summary>
        [DataViewAttribute("DEFAULT", "trust_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Trust_type {
            get {
                return this.trust_type;
            }
            set {
                this.trust_type = value;
                this.trust_type_ex = null;
            }
        }
        
        [DataViewAttribute("EXTENDED", "trust_type", FTEnum.ftNone, StreamerAccess.Read)]
        public Mileren.MELREZA.Common.IDataClass Trust_type_ex {
            get {
                // Cached after the first read, until Trust_type is assigned.
                if ((this.trust_type_ex == null)) {
                    this.trust_type_ex = DataAdapter.GetDictInstance("TRUST_TYPE", this.trust_type);
                }
                return this.trust_type_ex;
            }
        }
        
        [DataViewAttribute("DEFAULT", "trust_publisher", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Trust_publisher {
            get {
                return this.trust_publisher;
            }
            set {
                this.trust_publisher = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "letter_num", FTEnum.ftString, StreamerAccess.ReadWrite)]
        public string Letter_num {
            get {
                return this.letter_num;
            }
            set {
                this.letter_num = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "letter_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public System.Nullable<System.DateTime> Letter_date {
            get {
                return this.letter_date;
            }
            set {
                this.letter_date = value;
            }
        }
        
        /// <summary>
        /// The status code follows the same set-then-clear pattern as Op_type, so Req_status_ex
        /// always reflects the last assigned status once read again.
        /// </summary>
        [DataViewAttribute("DEFAULT", "req_status", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
        public System.Nullable<double> Req_status {
            get {
                return this.req_status;
            }
            set {
                this.req_status = value;
                this.req_status_ex = null;
            }
        }
        
        [DataViewAttribute("EXTENDED", "req_status", FTEnum.ftNone, StreamerAccess.Read)]
        public Mileren.MELREZA.Common.IDataClass Req_status_ex {
            get {
                // Cached after the first read, until Req_status is assigned.
                if ((this.req_status_ex == null)) {
                    this.req_status_ex = DataAdapter.GetDictInstance("REQ_STATUS", this.req_status);
                }
                return this.req_status_ex;
            }
        }
        
        [DataViewAttribute("DEFAULT", "op_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
        public System.Nullable<System.DateTime> Op_date {
            get {
                return this.op_date;
            }
            set {
                this.op_date = value;
            }
        }
        
        [DataViewAttribute("DEFAULT", "sender_org_type", FTEnum.ftBool, StreamerAccess.ReadWrite)]
        public System.Nullable<int> Sender_org_type {
            get {
                return this.sender_org_type;
            }
            set {
                this.sender_org_type = value;
            }
        }
    }
    
    /// <summary>
    /// Serializable holder for a list of CertificateInfo objects, shown through
    /// System.ComponentModel attributes rather than the DataViewAttribute tags the other classes
    /// use.
    /// </summary>
    [Serializable]
    public class Signers : DataClass {
        
        /// <summary>
        /// The list is readonly, so one instance lives for the whole object. The CertificateInfo
        /// setter refills it rather than replacing it.
        /// </summary>
        private readonly List<CertificateInfo> list = new List<CertificateInfo>();
        
        public Signers() {
        }
        
        /// <summary>
        /// Declares IsEmpty again over the base member so that it can carry Browsable(false), which
        /// keeps it out of a property grid. Both accessors pass straight to the base.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty {
            get {
                return base.IsEmpty;
            }
            set {
                base.IsEmpty = value;
            }
        }
        
        /// <summary>
        /// Each read returns a new array copied from the list. Changing a slot in that array leaves
        /// the list unchanged, while the CertificateInfo objects themselves are shared.
        /// ReadOnly(true) affects only how a property grid edits the property, and code can still
        /// assign it.
        /// </summary>
        [ReadOnly(true)]
        [TypeConverter(typeof(CertificateInfoConverter))]
        [DisplayName("Підписувачі")]
        [Category("Реквізити підписувачів")]
        public CertificateInfo[] CertificateInfo {
            get {
                return this.list.ToArray();
            }
            set {
                // A null assignment is ignored and keeps the current signers. Any non-null array,
                // even an empty one, replaces them, and duplicates are kept as given. Assigning
                // back an array taken from the getter works, because that array is a separate copy
                // and Clear does not empty it.
                if ((value != null)) {
                    list.Clear();
                    this.list.AddRange(value);
                }
            }
        }
    }
}
