/*
 * Builds, checks and saves a registration card or a financial report card for an operation. It
 * moves data between ParamSet, the frame's parameters and subject data objects. LoadData fills
 * ParamSet from a saved card file when one exists, otherwise from the current subject. It then
 * exposes the subject, head, members, branches, activity kinds and financial reports as named
 * parameters for the frame. On accept, SaveData rebuilds a subject from the form through combine
 * and combine_mkII, runs change checks, shows any warnings and writes the card to a file.
 * CheckData adds warnings for financial reports that are empty, undated or lack an activity kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Mileren.Edr.Client;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.DataObjects;

using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.Commands;

namespace Mileren.Edr.Client.Commands
{
	internal class CommandFillCard: CommandData
	{
        /// <summary>
        /// Request whose subject name, code or passport feeds the dialog description in CreateForm;
        /// while it is null, the description falls back to a fixed text.
        /// </summary>
        protected IDataClass request;
        
		/// <summary>
		/// Registers the command as FILL_CARD with the REG_CARD image.
		/// </summary>
		public CommandFillCard(string aCaption, string aDescription)
			: base(aCaption, aDescription) 
		{
			Name = "FILL_CARD";
			ImageCode = "REG_CARD";
		}

        /// <summary>
        /// Same as the two-argument constructor, but the caller picks the image code.
        /// </summary>
        public CommandFillCard(string aCaption, string aDescription, string iconName)
            : base(aCaption, aDescription)
        {
            Name = "FILL_CARD";
            ImageCode = iconName;
        }

        /// <summary>
        /// Returns true only when sbj_role or sbj_type is missing. When both are present it parses
        /// sbj_role and yields false whatever the role. So the pruning loop in combine_mkII drops
        /// only non-empty members that lack one of those two fields.
        /// </summary>
        private bool UnusedMember(IDataClass dc)
        {
            if ((dc["sbj_role"] == null) || (dc["sbj_type"] == null))
                return true;
            int SbjRole = int.Parse(dc["sbj_role"].ToString());
            bool FoundationFoundersList = (SbjRole == (int)SubjectRole.Spd);
            return FoundationFoundersList && false;
        }

        /// <summary>
        /// Assembles a new subject from form data: copies form parameters into it, merges the
        /// frame's member list, puts the frame's SUBJECT among members and attaches activity kinds.
        /// The frame's SUBJECT also becomes the Subject of the REQUEST parameter. Needs MEMBERS and
        /// ACTIVITY_KINDS in the frame's parameters, in the hashtable shape LoadData stores them.
        /// OP_DATE is copied into the operation when present.
        /// </summary>
        protected virtual IDataClass combine(IDataClass operation, bool forSaving)
        {
            IDataClass subject = DataClassFactory.CreateSubject();
            IDataClassCollection deleted = null;
            IDataClassCollection members = subject["Members"] as IDataClassCollection;
            
			// перенесення даних з форми в об`єкт
            ParametersToSubject(subject);

            IDataClass Subject = mFrame.ParamSet["SUBJECT"].Value as IDataClass;
            IDataClass Request = ParamSet["REQUEST"].Value as IDataClass;
            // The frame's subject gets the Spd role, the same role the removal loop below clears
            // from members before this record is added back.
            Subject["Sbj_role"] = (int)SubjectRole.Spd;
			
			Request["Subject"] = Subject;
            
            IDataClassCollection mbrs = (mFrame.ParamSet["MEMBERS"].Value as IDataClass)["MEMBERS"] as IDataClassCollection;
            
			if (mbrs != null)
			{
                // Adds frame members not already present; Contains decides duplicates, so a member
                // already in the collection is not added twice.
                for (int i = 0; i < mbrs.Count; i++)
                    if (!members.Contains(mbrs[i]))
                        members.Add(mbrs[i]);
				// Find is re-run after every Remove, so one Spd-role member goes per pass until
				// none remain; the frame's SUBJECT added below then stands in for them.
				while ((deleted = members.Find("Sbj_role",(int)SubjectRole.Spd)).Count > 0)
                    members.Remove(deleted[0]);
            }
            
			members.Add(Subject);
            // Only previews (forSaving false) of FR2L04_01 are reduced to changed members; saved
            // cards keep the full list.
            if (!forSaving && (operationType == (int)Operations.FR2L04_01))
            {
                members = GetChanged(members);
                subject["Members"] = members;
            }
            DataAdapter.AdjustChangeType(members, true);
			// Written back after adjustment because GetChanged above may have put a different
			// collection in members.
			subject["Members"] = members;

            // ACTIVITY_KINDS must exist in the frame's parameters as a hashtable holding an
            // ACTIVITY_KINDS collection, as LoadData builds it.
            IDataClassCollection activityKinds = (mFrame.ParamSet["ACTIVITY_KINDS"].Value as IDataClass)["ACTIVITY_KINDS"] as IDataClassCollection;
            DataAdapter.AdjustChangeType(activityKinds, true);
            subject["ACTIVITY_KINDS"] = activityKinds;

            if (ParamSet.Exists("OP_DATE"))
                operation["Op_date"] = ParamSet["OP_DATE"].Value;
            return subject;
        }

        /// <summary>
        /// Preview overload: forwards with forSaving false, so change filtering and member pruning
        /// apply.
        /// </summary>
        protected virtual IDataClass combine_mkII(IDataClass operation, out IDataClassCollection branches)
        {
            return combine_mkII(operation, out branches, false);
        }

        /// <summary>
        /// Extends combine with branches taken from the frame's BRANCHES parameter. For previews,
        /// FR2L04_01 keeps only changed branches, changed branch activity kinds and changed subject
        /// activity kinds, while FR2L06 keeps only changed branches. Change types of branches and
        /// of each branch's activity kinds and members are then adjusted. For FR2L06, each branch
        /// member's Sbj_id is cleared. Saving returns before the member pruning at the end.
        /// </summary>
        protected virtual IDataClass combine_mkII(IDataClass operation, out IDataClassCollection branches, bool forSaving) 
        {
            IDataClass subject = combine(operation, forSaving);
            IDataClassCollection members = subject["MEMBERS"] as IDataClassCollection;

            // This empty collection is what the out parameter returns when the frame has no
            // BRANCHES parameter.
            branches = DCFactory.CreateDataClassCollection();
            if (mFrame.ParamSet.Exists("BRANCHES"))
                branches = (mFrame.ParamSet["BRANCHES"].Value as IDataClass)["BRANCHES"] as IDataClassCollection;
            if (!forSaving)
            {
                if (operationType == (int)Operations.FR2L04_01)
                {
                    branches = GetChanged(branches, false);
                    // The loop variable holds a branch; each branch's own activity_kinds list is
                    // narrowed to changed entries.
                    foreach (IDataClass activityKinds in branches)
                        activityKinds["activity_kinds"] = GetChanged(activityKinds["activity_kinds"] as IDataClassCollection, false);
                    subject["Activity_kinds"] = GetChanged(subject["Activity_kinds"] as IDataClassCollection, false);
                }
                else if (operationType == (int)Operations.FR2L06)
                    branches = GetChanged(branches, false);
            }
            DataAdapter.AdjustChangeType(branches, true);
            foreach (IDataClass branch in branches)
            {
                DataAdapter.AdjustChangeType(branch["activity_kinds"] as IDataClassCollection, true);
                DataAdapter.AdjustChangeType(branch["members"] as IDataClassCollection, true);
                // FR2L06 clears Sbj_id on every member of each branch; setPropValue skips a branch
                // whose members list is null.
                if (operationType == (int)Operations.FR2L06)
                    setPropValue(branch["members"] as IDataClassCollection, "Sbj_id", null);
            }

            // Saving keeps every member, including ones UnusedMember would drop.
            if (forSaving)
                return subject;

            // Removes in place on the underlying list, and i advances only when nothing was
            // removed. This way the element shifted into slot i is not skipped. Example: removing
            // index 2 of five moves the old index 3 to index 2, which is checked next.
            IList list = members.List;
            int i = 0;
            while (i < list.Count)
            {
                IDataClass member = list[i] as IDataClass;
                if (!member.IsEmpty && UnusedMember(member))
                    list.RemoveAt(i);
                else
                    i++;
            }

            return subject;
        }

        /// <summary>
        /// Sets one property to the same value on every item; a null collection is a no-op.
        /// </summary>
        private static void setPropValue(IDataClassCollection coll, string propName, object value) {
            if (coll == null)
                return;
            foreach (IDataClass dc in coll)
                dc[propName] = value;
        }

        /// <summary>
        /// Treats null and values whose text is empty as empty.
        /// </summary>
        private static bool isEmpty(object value)
        {
            if (value == null)
                return true;
            return string.IsNullOrEmpty(value.ToString());
        }

        protected override bool AcceptData()
        {
            // Accepting the dialog means saving the card; the SaveData result decides whether
            // accept succeeds.
            return SaveData();
        }

        // картка складається з параметрів форми, перевіряється на зазначені зміни і зберігається у файл
        protected override bool SaveData()
        {
            IDataClass operation = ParamSet["OPERATION"].Value as IDataClass;
            IDataClassCollection branches;
            // forSaving is true, so the card keeps the full member and branch lists with no
            // GetChanged filtering.
            IDataClass subject = combine_mkII(operation, out branches, true);
            // The overload taking branches runs first. The second runs only when the first returns
            // null: no operation or op_type, a non-change operation, no Members, or a null
            // CHECK_LIST. An empty collection from the first stops the fallback.
            IDataClassCollection errors = checkSubjectChanges(subject, branches, operation) ?? checkSubjectChanges(subject, operation);
            // Any error cancels the save and returns false, so the dialog stays open with the
            // warnings shown.
            if ((errors != null) && (errors.Count > 0))
            {
                Mileren.Edr.Client.Messages.WarningForm.ShowWarnings(mForm, errors);
                return false;
            }
            // Card parameters written to the file; LoadData reads the same keys back from it.
            ParamCollection card = new ParamCollection();
            if (ParamSet.Exists("FILE_OBJECT"))
                card.Add("FILE_OBJECT", ParamSet["FILE_OBJECT"].Value);
            card.Add("OPERATION", operation);
            card.Add("SUBJECT", subject);
            card.Add("BRANCHES", branches);
            // окрема копія суб'єкта є лише у картках змін
            if (ParamSet.Exists("SUBJECT_COPY") && (ParamSet["SUBJECT_COPY"].Value != ParamSet["SUBJECT"].Value))
                card.Add("SUBJECT_COPY", ParamSet["SUBJECT_COPY"].Value);
            // Financial report operations also store the FIN_REPORT1 and FIN_REPORT2 reports, each
            // with sub-reports unused by its sub type removed.
            if ((operationType == (int)Operations.FR2F1) || (operationType == (int)Operations.FR2F2) || (operationType == (int)Operations.FR2F3))
                card.Add("REPORTS", combineFinReports(DCFactory.CreateDataClassCollection()));
            DataAdapter.SaveCardToFile(card);
            return true;
        }

		// формуємо колекцію помилок для зазначених змін
		private IDataClassCollection checkSubjectChanges(IDataClass subject, IDataClassCollection branches, IDataClass operation)
		{
			
			// Applies only to change operations. op_type is parsed as a double and truncated to
			// long. For each role flagged true in CHECK_LIST, a role with no changed records
			// yields an error with err_code -50000. When CHECK_LIST_AK is set, subject activity
			// kinds are checked the same way. Without a CHECK_LIST parameter it returns an empty
			// collection rather than null.
			if ((operation == null)  || (operation["op_type"] == null))
				return null;

			long OpType = (long)Double.Parse(operation["op_type"].ToString());
			
			if (!Operations.IsChange(OpType)) 
				return null;
			
			IDataClassCollection Members = subject["Members"] as IDataClassCollection;
			if (Members == null)
				return null;
			
			IDataClassCollection err = DCFactory.CreateDataClassCollection();
			if (ParamSet.Exists("CHECK_LIST"))
			{
				IDataClass roles = ParamSet["CHECK_LIST"].Value as IDataClass;
				if (roles == null)
					return null;
                // Walks every role from Spd to MaxValue. The flag key is CHECK_LIST followed by
                // the role number, so role number 3 is read from CHECK_LIST3.
                for (SubjectRole r = SubjectRole.Spd; r <= SubjectRole.MaxValue; r++)
					if (roles["CHECK_LIST" + ((int)r).ToString()] != null)
						if ((bool)roles["CHECK_LIST" + ((int)r).ToString()] == true)
						{
							IDataClassCollection c;
							// StandaloneBranch is checked against the branch list instead of
							// members of that role.
							if (r == SubjectRole.StandaloneBranch)
								c = GetChanged(branches, false);
							else
							    c = GetChanged(Members.Find("Sbj_role", (int)r), false);
							if (c.Count == 0)
							{
								IDataClass e = DataClassFactory.CreateError();
								e["skipping"] = 0;
								e["err_code"] = -50000;
	                            IDataClass dr = DataAdapter.GetDictInstance("SBJ_ROLE", (double)((int)r));
                                // The message names the role by its SBJ_ROLE dictionary name, or
                                // by its number when the dictionary has no entry or name.
                                string name = (dr == null) || (dr["name"] == null) ? ((int)r).ToString() : dr["name"].ToString();
								e["err_message"] = string.Format(MessageConsts.NoChangesHasBeenMade, name);
								err.Add(e);
							}
						}
				// перевірка видів діяльності:
				if( (roles["CHECK_LIST_AK"] != null) && ((bool)roles["CHECK_LIST_AK"] == true) )
				{
					IDataClassCollection c = GetChanged(subject["Activity_kinds"] as IDataClassCollection, false);
					if (c.Count == 0)
					{
						IDataClass e = DataClassFactory.CreateError();
						e["skipping"] = 0;
						e["err_code"] = -50000;
						e["err_message"] = string.Format(MessageConsts.NoChangesHasBeenMade, "види діяльності");
						err.Add(e);
					}
				}
			}
			return err;
		}

		// формуємо колекцію помилок для зазначених змін
		private IDataClassCollection checkSubjectChanges(IDataClass subject, object operation)
		{
			
			if ((operation == null)  || (operation as IDataClass) == null)
				return null;

			IDataClass operation_ = operation as IDataClass;
            long OpType = (long)Convert.ToDouble(operation_["op_type"]);
            if ((OpType != Operations.FR2L04_01) && (OpType != Operations.FR2L06))
				return null;
			
			IDataClassCollection members = subject["Members"] as IDataClassCollection;
			if (members == null)
				return null;
			
			IDataClassCollection err = DCFactory.CreateDataClassCollection();
			if (ParamSet.Exists("CHECK_LIST"))
			{
				IDataClass roles = ParamSet["CHECK_LIST"].Value as IDataClass;
				if (roles == null)
					return null;
                IDataClassCollection activityKinds = subject["Activity_kinds"] as IDataClassCollection;
                // Writes CHECK_LIST_AK into the CHECK_LIST object held in ParamSet whenever the
                // subject has activity kinds. So the activity-kind check below runs, and the flag
                // stays set for later calls.
                if ((activityKinds != null) && (0 < activityKinds.Count))
                    roles["CHECK_LIST_AK"] = true;
                for (SubjectRole r = SubjectRole.Spd; r <= SubjectRole.MaxValue; ++r)
                    if (roles["CHECK_LIST" + ((int)r).ToString()] != null)
                        if ((bool)roles["CHECK_LIST" + ((int)r).ToString()] == true)
                        {
                            IDataClassCollection chngd;
                            if (r == SubjectRole.StandaloneBranch)
                                chngd = GetChanged((mFrame.ParamSet["BRANCHES"].Value as IDataClass)["BRANCHES"] as IDataClassCollection);
                            else
                                chngd = GetChanged(members.Find("Sbj_role", (int)r), false);
                            if (chngd.Count == 0)
                            {
                                IDataClass e = DataClassFactory.CreateError();
                                e["skipping"] = 0;
                                e["err_code"] = -50000;
                                IDataClass dr = DataAdapter.GetDictInstance("SBJ_ROLE", (double)((int)r));
                                string name = (dr == null) || (dr["name"] == null) ? ((int)r).ToString() : dr["name"].ToString();
                                e["err_message"] = string.Format(MessageConsts.NoChangesHasBeenMade, name);
                                err.Add(e);
                            }
                        }
                // перевірка видів діяльності:
                if ((roles["CHECK_LIST_AK"] != null) && ((bool)roles["CHECK_LIST_AK"] == true))
                {
                    IDataClassCollection c = GetChanged(activityKinds, false);
                    if (c.Count == 0)
                    {
                        IDataClass e = DataClassFactory.CreateError();
                        e["skipping"] = 0;
                        e["err_code"] = -50000;
                        e["err_message"] = string.Format(MessageConsts.NoChangesHasBeenMade, "види діяльності");
                        err.Add(e);
                    }
                }
            }
			return err;
		}

        protected override DialogBase CreateForm()
        {
            // Titles the dialog by operation. FR2L04 and FR2P0 get a self-information title with
            // BeautyStyle off, FR2F1 to FR2F3 get a financial-reporting title, and the rest get a
            // registration-card title. Only the latter two groups get a caption from the
            // operation's OP_TYPE dictionary text plus a period, and a description.
            DialogBase form = Builder.CreateForm("FILL_CARD") as DialogBase;
            string s = DataAdapter.GetDictInstance("OP_TYPE", operationType).ToString();
            if (operationType == Operations.FR2L04 || operationType == Operations.FR2P0)
            {
                form.Text = string.Format("Інформація про себе");
                form.BeautyStyle = false;
            }
            else
            {
                if ((operationType == (int)Operations.FR2F1)
                    || (operationType == (int)Operations.FR2F2)
                    || (operationType == (int)Operations.FR2F3))
                {
                    form.Text = string.Format("Фінансова звітність");
                }
                else
                {
                    form.Text = string.Format("Реєстраційна картка");
                }
                form.Caption = string.Format("{0}.", s);
                if ((request != null)
                    && (request["subject"] != null)
                    && (request["subject.sbj_type"] != null))
                {
                    string code = string.Empty;
                    // The subject code is preferred. Only when it is missing and sbj_type equals 1
                    // are the passport series and number used, joined by one space.
                    if (request["subject.code"] != null)
                        code = request["Subject.Code"].ToString();
                    else
                    {
                        double? subject_type = (double?)request["subject.sbj_type"];
                        if ((subject_type == 1) && (request["subject.passport"] != null) && (request["subject.passport.sr"] != null) && (request["subject.passport.num"] != null))
                            code = string.Format("{0} {1}", request["subject.passport.sr"], request["subject.passport.num"]);
                    }
                    // Description holds the subject name, then the code between slashes; the code
                    // stays empty when neither source applies.
                    form.Description = string.Format("Реєстраційна картка: {0}  /{1}/", request["Subject.Name"].ToString(), code);
                }
                else
                    if ((operationType == (int)Operations.FR2F1)
                        || (operationType == (int)Operations.FR2F2)
                        || (operationType == (int)Operations.FR2F3))
                    {
                        form.Description = "Заповнення форм фінансової звітності";
                    }
                    else
                    {
                        form.Description = "Заповнення реєстраційної картки";
                    }
            }
            return form;
        }

        protected override FrameContainer CreateFrame()
        {
            // The frame definition is chosen by operation type, so operation 12 loads CARD_12.
            // EasyClose is switched off.
            FrameContainer frame = Builder.CreateFrame("CARD_" + operationType.ToString()) as FrameContainer;
            frame.EasyClose = false;
            return frame;
        }

        /// <summary>
        /// Copies fields from source to dest. Name and legal-form fields are copied when FR2L04 is
        /// in the operations list. Personal names, passport and citizenship are copied when FR2P0
        /// is in it. Code and address are always copied, and both conditional blocks can apply.
        /// </summary>
        private void AssignSubject(IDataClass source, IDataClass dest)
        {
            // FOP
            if (Operations.OperationsList.Contains(Operations.FR2L04)) {
                dest["name"] = source["name"];
                dest["short_name"] = source["short_name"];
                dest["olf_type"] = source["olf_type"];
                dest["olf_subtype"] = source["olf_subtype"];
                dest["include_olf"] = source["include_olf"];
            }
            // FIZ
            if (Operations.OperationsList.Contains(Operations.FR2P0))
            {
                dest["first_middle_name"] = source["first_middle_name"];
                dest["last_name"] = source["last_name"];
                dest["passport"] = source["passport"];
                dest["citizenship"] = source["citizenship"];
            }
            // COMMON
            dest["code"] = source["code"];
            dest["address"] = source["address"];
        }

        protected override void LoadData()
        {
            // Locals filled from the card file or from ParamSet, then published as parameters for
            // the frame below.
            IDataClass OperationInfo = null;
            IDataClass SubjectData = null;
            IDataClass Request = null;
            IDataClassCollection Members = null;
            IDataClassCollection Branches = null;
            IDataClassCollection Reports = null;

            ParamCollection pc = new ParamCollection();
            Boolean replaceData = false;

            // A saved card is loaded only when a file object is given and saved data exists under
            // its full name; any loaded parameter switches the method to replacing subject data.
            if (ParamSet.Exists("FILE_OBJECT"))
            {
                FileObject fileObject = ParamSet["FILE_OBJECT"].Value as FileObject;
                if ((fileObject != null) && DataAdapter.SavedDataExist(fileObject.Full_name))
                {
                    DataAdapter.LoadCardFromFile(fileObject.Full_name, pc);
                    if (pc.Count > 0)
                        replaceData = true;
                }
            }
            // An operation from the file is used only when ParamSet has none.
            if ((!ParamSet.Exists("OPERATION")) && (pc.Exists("OPERATION")))
            {
                OperationInfo = pc["OPERATION"].Value as IDataClass;
                ParamSet.Add("OPERATION", pc["OPERATION"].Value);
            }
            // op_type comes from OPERATION when it is present and an IDataClass, otherwise from
            // operationType. It is set before base.LoadData runs.
            if (ParamSet.Exists("OPERATION"))
            {
                IDataClass operation = ParamSet["OPERATION"].Value as IDataClass;
                if (operation != null)
                    ParamSet.Add(new Mileren.MELREZA.Common.Parameters.Param("op_type", operation["op_type"]), true);
            }
            else
                ParamSet.Add(new Mileren.MELREZA.Common.Parameters.Param("op_type", operationType), true);
            if (pc.Exists("REPORTS"))
            {
                Reports = pc["REPORTS"].Value as IDataClassCollection;
            }
            
            base.LoadData();

            Members = null;

            // OperationInfo is still null when ParamSet already held OPERATION or the file had
            // none. A new operation with the current operationType then replaces whatever
            // OPERATION held.
            if (OperationInfo == null)
            {
                OperationInfo = DataClassFactory.CreateOperation();
                OperationInfo["op_type"] = operationType;
            }

            if (ParamSet.Exists("OPERATION"))
                ParamSet.Remove("OPERATION");
            ParamSet.Add("OPERATION", OperationInfo);

            // підставляємо дані суб'єкту
            if (ParamSet.Exists("SUBJECT"))
            {
                // With a file, the file's subject is reconciled with the stored original; without
                // one, the current SUBJECT becomes the data source and replacement is forced.
                if (ParamSet.Exists("FILE_OBJECT"))
                {
                    ReplaceSubjectData(pc);
                }
                else
                {
                    if (pc.Exists("SUBJECT"))
                        pc.Remove("SUBJECT");
                    pc.Add("SUBJECT", ParamSet["SUBJECT"].Value);
                    replaceData = true;
                }
            }
            else if (Operations.OperationsList.Contains(Operations.FR2L04) || Operations.OperationsList.Contains(Operations.FR2P0))
            {// обробка операцій у блоці "Я"
                // Self-service operations reconcile even without a SUBJECT parameter;
                // ReplaceSubjectData does nothing when pc has no SUBJECT.
                ReplaceSubjectData(pc);
            }
 
            // для випадку заміни даних суб'єкту
            if (replaceData)
            {
                if(pc.Exists("SUBJECT"))
                    SubjectData = (pc["SUBJECT"].Value as IDataClass);
                if (SubjectData != null)
                {
                    Members = SubjectData["MEMBERS"] as IDataClassCollection;
                    IDataClass activityKindsParams = DataClassFactory.CreateHashtable();
                    // Allowed actions for activity kinds depend on the operation: Edit for FR2L08,
                    // FR2L47 and FR2L41, Add and Remove for FR2L04_01, none set otherwise.
                    if ((operationType == (int)Operations.FR2L08) || (operationType == (int)Operations.FR2L47) || (operationType == (int)Operations.FR2L41))
                    {
                        activityKindsParams["ALLOWED_ACTIONS"] = AllowedActions.Edit;
                    }
                    if (operationType == (int)Operations.FR2L04_01)
                    {
                        activityKindsParams["ALLOWED_ACTIONS"] = AllowedActions.Add | AllowedActions.Remove;
                    }

                    // SHOW_ALL_KINDS is set only when the subject brings its own activity kinds;
                    // otherwise an empty collection is supplied.
                    if (SubjectData["ACTIVITY_KINDS"] != null)
                    {
                        activityKindsParams["ACTIVITY_KINDS"] = (SubjectData["ACTIVITY_KINDS"] as IDataClassCollection);
                        activityKindsParams["SHOW_ALL_KINDS"] = true;
                    }
                    else
                    {
                        activityKindsParams["ACTIVITY_KINDS"] = DCFactory.CreateDataClassCollection();
                    }
                    
                    ParamSet.Add("ACTIVITY_KINDS", activityKindsParams);
                }

                // Subject data goes to form parameters before the member records are split out
                // below.
                SubjectToParameters(SubjectData);
                IDataClass rec = null;
                IDataClassCollection coll;
                if ((Members != null) && (Members.Count > 0))
                {
                    // The first Spd-role member becomes both SUBJECT and SUBJECT_DATA, one shared
                    // object; a fresh subject data object is used when there is none.
                    coll = Members.Find("Sbj_role", (int)SubjectRole.Spd);
                    if (coll.Count > 0)
                        rec = coll[0];
                }
                // заведення елементів даних за замовчуванням (первинна заповнення обєкту, для яких на формі ще не заведені колонки
                if (ParamSet.Exists("SUBJECT"))
                    ParamSet.Remove("SUBJECT");
                if (rec == null)
                    rec = DataClassFactory.CreateSubjectData();
                ParamSet.Add("SUBJECT", rec);
                ParamSet.Add("SUBJECT_DATA", rec);
                // SUBJECT_COPY comes from the card file when present. Otherwise it is the same
                // object as SUBJECT, which SaveData detects by reference and leaves off the card.
                if (pc.Exists("SUBJECT_COPY"))
                {
                    if (ParamSet.Exists("SUBJECT_COPY"))
                        ParamSet.Remove("SUBJECT_COPY");
                    ParamSet.Add("SUBJECT_COPY", pc["SUBJECT_COPY"].Value);
                }
                else
                    ParamSet.Add("SUBJECT_COPY", rec);

                rec = null;
                if ((Members != null) && (Members.Count > 0))
                {
                    // HEAD is the first Boss-role member, or an empty record.
                    coll = Members.Find("Sbj_role", (int)SubjectRole.Boss);
                    if (coll.Count > 0)
                        rec = coll[0];
                }
                if (rec == null)
                    rec = DataClassFactory.CreateSubjectData();
                ParamSet.Add("HEAD", rec);

                // MEMBERS wraps the whole member list with CHANGE_TYPE All; combine reads the list
                // back from this hashtable.
                IDataClass reqMembers = DataClassFactory.CreateHashtable();
                reqMembers["MEMBERS"] = Members;
                reqMembers["CHANGE_TYPE"] = ChangeTypes.All;
                ParamSet.Add("MEMBERS", reqMembers);

                // Branches come from the file or start empty. They are editable (ALLOW_CHANGES
                // with Edit) only for FR2L06 and FR2L08.
                if (pc.Exists("BRANCHES"))
                    Branches = pc["BRANCHES"].Value as IDataClassCollection;
                else
                    Branches = DCFactory.CreateDataClassCollection();

                if (ParamSet.Exists("BRANCHES"))
                    ParamSet.Remove("BRANCHES");
                IDataClass branchesParam = DataClassFactory.CreateHashtable();
                branchesParam["BRANCHES"] = Branches;
                if ((operationType == (int)Operations.FR2L06) || (operationType == (int)Operations.FR2L08))
                {
                    branchesParam["ALLOW_CHANGES"] = true;
                    branchesParam["ALLOWED_ACTIONS"] = AllowedActions.Edit;
                }
                else
                {
                    branchesParam["ALLOW_CHANGES"] = false;
                }
                ParamSet.Add("BRANCHES", branchesParam);
            }

            // Заповнення данних для запиту
            if (Request == null)
                Request = DataClassFactory.CreateRequest();
            if (!ParamSet.Exists("REQUEST"))
                ParamSet.Add("REQUEST", Request);

            if ((operationType == (int)Operations.FR2F1)
                || (operationType == (int)Operations.FR2F2)
                || (operationType == (int)Operations.FR2F3))
            {
                if (ParamSet.Exists("COMMON_FIN_PARAMS"))
                    ParamSet.Remove("COMMON_FIN_PARAMS");
                IDataClass commonFinParams = DataClassFactory.CreateHashtable();
                // Sub-reports are loaded fresh, or around the reports saved on the card when the
                // file had any.
                if (Reports == null)
                    Reports = DataAdapter.LoadFinSubReports(null, null);
                else
                    Reports = DataAdapter.LoadFinSubReports(null, Reports);
                foreach (IDataClass r in Reports)
                {
                    // Each report is published under FIN_REPORT plus its type_id. A type_id of 1.0
                    // formats as FIN_REPORT1, the key combineFinReports reads. Older entries with
                    // the same name are replaced.
                    string paramName = string.Format("FIN_REPORT{0}", (double)r["type_id"]);
                    if (ParamSet.Exists(paramName))
                        ParamSet.Remove(paramName);
                    ParamSet.Add(paramName, r);
                    commonFinParams[paramName] = r;
                }
                ParamSet.Add("COMMON_FIN_PARAMS", commonFinParams);
            }
        }

        private void ReplaceSubjectData(ParamCollection paramCollection)
        {
            // orig is the stored subject's Spd member, taken only when exactly one exists; copy is
            // the last Spd member in the card's subject. When both exist and differ, FR2L04_01 and
            // FR2L11 keep the card version and record it as SUBJECT_COPY. Other operations ask the
            // user; on Yes, stored values are copied onto the card's record and SUBJECT is
            // replaced.
            if (paramCollection.Exists("SUBJECT"))
            {
                IDataClass orig = null;
                IDataClass copy = null;
                IDataClassCollection origSubject = DataAdapter.LoadSubject(operationType)["members"] as IDataClassCollection;
                if (origSubject != null)
                {
                    IDataClassCollection origFounders = origSubject.Find("Sbj_role", (int)SubjectRole.Spd);
                    if((origFounders != null) && (origFounders.Count == 1))
                        orig = origFounders[0];
                }
                IDataClass origCopy = paramCollection["SUBJECT"].Value as IDataClass;
                IDataClassCollection subjCopy = origCopy["members"] as IDataClassCollection;
                foreach (IDataClass subj in subjCopy)
                {
                    // Roles are compared as text, so a role stored as a whole-number double
                    // matches the integer role.
                    if (subj["sbj_role"].ToString() == ((int)SubjectRole.Spd).ToString())
                        copy = subj;
                }
                if ((orig != null) && (copy != null) && (!orig.Equals(copy)))
                {
                    if ((operationType == (int)Operations.FR2L04_01) || (operationType == (int)Operations.FR2L11))
                    {
                        paramCollection.Add("SUBJECT_COPY", copy);
                    }
                    else
                    {
                        if (Question.Show(MessageConsts.RestoreSubjectData) == DialogResult.Yes)
                        {
                            // copy is removed, overwritten with the original's fields, then added
                            // back, so it ends up last among members.
                            subjCopy.Remove(copy);
                            AssignSubject(orig, copy);
                            subjCopy.Add(copy);
                            origCopy["members"] = subjCopy;
                            paramCollection.Remove("SUBJECT");
                            paramCollection.Add("SUBJECT", origCopy);
                        }
                    }
                }
            }
        }

        protected override IDataClassCollection CheckData()
        {
            // Clears earlier warnings, then checks the balance and financial-results reports;
            // base.CheckData returns the gathered result.
            base.ClearWarnings();

            string b1 = "FIN_REPORT" + (int)FinReportTypes.Balance;
            string f1 = "FIN_REPORT" + (int)FinReportTypes.Report;
            CheckIfEmpty(b1, "Баланс");
            CheckIfEmpty(f1, "Звіт про фінансові результати");
            FIN_REPORTS r = null;
            if (ParamSet.Exists(b1))
                r = ParamSet[b1].Value as FIN_REPORTS;
            // A bank balance is reported under a different date title.
            if ((r != null) && (r.Sub_Type_ex["Name"].ToString() == "банку"))
                CheckIfNoDate(b1, "Станом на");
            else
                CheckIfNoDate(b1, "Баланс на");
            CheckIfNoDate(f1, "Звіт про фінансові результати за");
            // Перевірка на наявність видів діяльності
            if (!CheckIfNoActivity(b1))
                CheckIfNoActivity(f1);

            return base.CheckData();
        }

        private void CheckIfNoDate(string finReportTag, string finReportTitle)
        {
            // Adds a -20003 warning pointing at the report when the report exists and has no
            // FinDate.
            if (ParamSet.Exists(finReportTag))
            {
                FIN_REPORTS report = ParamSet[finReportTag].Value as FIN_REPORTS;
                if (report != null)
                    if (!report.FinDate.HasValue)
                    {
                        ERROR warning = DataClassFactory.CreateError() as ERROR;
                        warning.Skipping = 0;
                        warning.Err_code = -20003;
                        warning.Ctl_path = finReportTag;
                        warning.Err_message = string.Format(MessageConsts.NoDate, finReportTitle);
                        AddWarning(warning);
                    }
            }
        }

        private bool CheckIfNoActivity(string finReportTag)
        {
            // Returns true only when it adds a warning; a bank report without an activity kind
            // returns false with no warning. The control path always points at FIN_REPORT1's
            // activity kinds, whichever report is checked.
            if (ParamSet.Exists(finReportTag))
            {
                FIN_REPORTS report = ParamSet[finReportTag].Value as FIN_REPORTS;
                if (report != null)
                    if (!report.Ak_Ak_Id.HasValue)
                    {
                        if (report.Sub_Type_ex["Name"].ToString() == "банку") // для звітів банків вид діяльності встановлюється на попередньому кроці
                            return false;
                        ERROR warning = DataClassFactory.CreateError() as ERROR;
                        warning.Skipping = 0;
                        warning.Err_code = -20003;
                        warning.Ctl_path = "COMMON_FIN_PARAMS.FIN_REPORT1.FINACTIVITY_KINDS";
                        warning.Err_message = MessageConsts.NoActivity;
                        AddWarning(warning);
                        return true;
                    }
            }
            return false;
        }

        private void CheckIfEmpty(string finReportTag, string finReportTitle)
        {
            // A report counts as empty unless some sub-report parameter has a non-null, non-zero
            // value1 or value2; reports with Is_empty 1 are not checked. Example: value1 0 and
            // value2 null gives a warning, while value2 12.5 returns without one.
            if (ParamSet.Exists(finReportTag))
            {
                FIN_REPORTS report = ParamSet[finReportTag].Value as FIN_REPORTS;
                if ((report != null) && (report.Is_empty != 1))
                {
                    foreach (IDataClass subrep_ in report.Fin_SubReports)
                    {
                        FIN_SUBREPORTS subrep = subrep_ as FIN_SUBREPORTS;
                        if ((subrep != null) && (subrep.FinParams.Count > 0))
                        {
                            foreach (IDataClass param in subrep.FinParams)
                            {
                                if (((param["value1"] != null) && ((double)param["value1"] != 0))
                                   || ((param["value2"] != null) && ((double)param["value2"] != 0)))
                                    return;
                            }
                        }
                    }
                    ERROR warning = DataClassFactory.CreateError() as ERROR;
                    warning.Skipping = 0;
                    warning.Err_code = -20003;
                    warning.Ctl_path = finReportTag;
                    warning.Err_message = string.Format(MessageConsts.NoItemsInReport, finReportTitle);
                    AddWarning(warning);
                }
            }
        }

        /// <summary>
        /// Removes every member with the given role, repeating Find until it returns nothing; a
        /// null collection is a no-op.
        /// </summary>
        static void removeMembers(IDataClassCollection members, SubjectRole role)
        {
            if (members == null)
            {
                return;
            }

            for (; ; )
            {
                IDataClassCollection deleted = members.Find("Sbj_role", (int)role);
                if (deleted.Count <= 0)
                {
                    break;
                }

                for (int i = 0; i < deleted.Count; ++i)
                    members.Remove(deleted[i]);
            }
        }

        protected IDataClassCollection combineFinReports(IDataClassCollection finReports)
        {
            // Appends the frame's FIN_REPORT1 and FIN_REPORT2, each trimmed by its sub_type_id, to
            // the given collection and returns it; a null report is skipped.
            IDataClass oneType = mFrame.ParamSet["FIN_REPORT1"].Value as IDataClass;
            if (oneType != null)
            {
                finReports.Add(removeUnusedFinSubReports(oneType, oneType["sub_type_id"]));
            }

            IDataClass secondType = mFrame.ParamSet["FIN_REPORT2"].Value as IDataClass;
            if (secondType != null)
            {
                finReports.Add(removeUnusedFinSubReports(secondType, secondType["sub_type_id"]));
            }
            return finReports;
        }

        protected IDataClass removeUnusedFinSubReports(IDataClass dc, object type)
        {
            // The sub type text selects which type_Id values are dropped; an unrecognised sub type
            // keeps every sub-report. Items are collected first and removed afterwards. Example:
            // for a bank, ids 1 to 8 go, leaving 9, 10, 11 and any unlisted id.
            IDataClassCollection fin_subreports = dc["fin_subreports"] as IDataClassCollection;
            IDataClassCollection removedItems = DCFactory.CreateDataClassCollection();

            switch (type.ToString())
            {
                case ("підприємства"):
                    {
                        removedItems.AddRange(fin_subreports.Find("type_Id", 7));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 6));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 8));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 10));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 11));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 9));
                        break;
                    }
                case ("банку"):
                    {
                        removedItems.AddRange(fin_subreports.Find("type_Id", 1));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 4));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 5));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 2));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 3));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 7));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 6));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 8));
                        break;
                    }
                case ("суб’єкта малого підприємництва"):
                    {
                        removedItems.AddRange(fin_subreports.Find("type_Id", 1));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 4));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 5));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 2));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 3));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 10));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 11));
                        removedItems.AddRange(fin_subreports.Find("type_Id", 9));
                        break;
                    }
            }
            foreach (IDataClass removedItem in removedItems)
            {
                fin_subreports.Remove(removedItem);
            }
            // Writes the trimmed collection back and returns the same report object.
            dc["fin_subreports"] = fin_subreports;
            return dc;
        }
    }
}
