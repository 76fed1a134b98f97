/*
 * A WinForms control that edits one address record in one of two forms, chosen by the address-type
 * dictionary: a structured form or a single free-text form. The structured form has a region
 * picked from a list of administrative units, text fields for district, settlement and street, and
 * house, building and apartment numbers, each with its own type dictionary. A record comes in
 * through the Address setter, and FillFields copies it into the controls while handlers are
 * suppressed. A record goes out through the Address getter, where fillAddress writes the controls
 * back into it. Control events rebuild the preview through showAddressPreview and reject
 * disallowed country and type pairs through checkAddressType. Two counters are shared by all of
 * this, _eventLock and _comboDisableCnt, so every Disable call must be matched by an Enable call,
 * which the code does in finally blocks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.MELREZA.Common
{
	public class FrameAddress : 
        FrameBase
	{
		#region General
        private IContainer components;

		/// <summary>
		/// Builds the designer controls, registers the region combo as the only unit-level list,
		/// makes the preview read-only and sets the country and type captions; it reads no data, so
		/// it is also usable by the designer.
		/// </summary>
		public FrameAddress()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Only the region is chosen from a unit list; district and settlement are plain text
			// fields.
			comboLevels = new ComboBoxLabel[]{comboRegion};

			// 
			// addressPreview
			// 
			this.editAddressPreview.AllowEdit = false;
            this.cbCountryDic.Label.Text = "Країна";
            this.dicType.Label.Text = "Тип адреси";
		}

        /// <summary>
        /// Main constructor: it stores the edit and filter flags, locks the type to normal and the
        /// country to "УКРАЇНА", loads the regions, then applies the given record and finally the
        /// foreign and free-text permissions.
        /// </summary>
        public FrameAddress(IDataClass aAddress, bool aEnableForeignAddresses, bool aEnableDenormalizedAddress, bool aAllowEdit, bool aFilterAtuUnits)
            : this()
		{
            // While isLoading is true, DicTypeSelected does not force the country back to
            // "УКРАЇНА" when the type becomes normal, so a foreign country from the record can
            // survive loading.
            isLoading = true;
            try
            {
                using (new CursorStack())
                {
                    // allowEdit has to be set before any control selection, because
                    // checkAddressType and the enableForeignAddresses setter both read it.
                    allowEdit = aAllowEdit;
                    filterAtuUnits = aFilterAtuUnits;
                    // DesignMode is not yet reliable while a constructor runs, so the extra
                    // designer check is what keeps data loading out of the designer.
                    if (!DesignMode && !DesignerDetector.IsComponentInDesignMode(this))
                    {
                        // load ATU list
                        dicType.SelectedItemById = 1; //нормальна адреса
                        // Type and country start disabled; enableForeignAddresses below is the
                        // only step here that can enable the country again, and dicType stays
                        // disabled.
                        dicType.Enabled = false;
                        cbCountryDic.SelectedItemByName = "УКРАЇНА";
                        cbCountryDic.Enabled = false;
                        // Events and combos are suppressed so that assigning the region list does
                        // not run selectionChanged halfway through construction.
                        DisableEvents();
                        DisableCombos(null);
                        try
                        {
                            // Parent id 0 with the Region level loads the top-level units, and the
                            // shared placeholder is appended to them.
                            fillInCombo(comboRegion, LoadAtu(ATULevel.Region, 0));
                        }
                        finally
                        {
                            EnableEvents();
                            EnableCombos();
                        }
                        // The free-text panel is laid exactly over the structured panel;
                        // DicTypeSelected then shows only one of them at a time.
                        pnlDenormAddress.SetBounds(pnlNormalAddress.Left, pnlNormalAddress.Top, pnlNormalAddress.Width, pnlNormalAddress.Height, BoundsSpecified.All);

                    }
                    // 
                    // editIndex
                    // 
                    this.editIndex.Tag = "ZIP_CODE";
                    // A null record leaves the controls at their defaults and mAddr stays null, so
                    // fillAddress does nothing until a record is set or read.
                    if (aAddress != null)
                        Address = aAddress;
                    // Outside design mode the country combo is already disabled at this point, so
                    // passing false changes nothing and a foreign country loaded from the record
                    // is kept; passing true enables the combo.
                    enableForeignAddresses = aEnableForeignAddresses;
                    enableDenormalizedAddress = aEnableDenormalizedAddress;
                }
            }
            finally
            {
                // From here on, switching the type to normal also resets the country.
                isLoading = false;
            }
        }

        /// <summary>
        /// Has no backing field: the permission is the Enabled state of the country combo. Turning
        /// it off in edit mode also resets the country to "УКРАЇНА".
        /// </summary>
        bool enableForeignAddresses
        {
            get { return cbCountryDic.Enabled; }
            set
            {
                if (cbCountryDic.Enabled != value)
                {
                    cbCountryDic.Enabled = value;
                    if (!value && allowEdit)
                    {
                        cbCountryDic.SelectedItemByName = "УКРАЇНА";
                    }
                }
            }
        }

        /// <summary>
        /// Loads the child units of parentId at the given level and, when filterAtuUnits is set,
        /// keeps only those with ATU_OBJ_STATUS 1. It adds the shared placeholder unless one with
        /// the same name is already present, then sorts by name, so the placeholder is ordered by
        /// its text along with the real units.
        /// </summary>
        IBindableCollection LoadAtu(ATULevel? level, double parentId, bool addEmptyItem)
        {
            IDataClassCollection coll = DataAdapter.LoadATUCollection(parentId, level);
            if (filterAtuUnits && coll.Count > 0)
                coll = coll.Find("ATU_OBJ_STATUS", 1);
            if (addEmptyItem && coll.Find("Atu_name", emptyAtuUnit["Atu_name"]).Count == 0)
                coll.Add(emptyAtuUnit);
            coll.Sort("Atu_name");
            return DataClassFactory.CreateBindableDataClassCollection(coll);
        }

        /// <summary>
        /// Same as the three-argument overload, always with the placeholder item added.
        /// </summary>
        IBindableCollection LoadAtu(ATULevel? level, double parentId)
        {
            return LoadAtu(level, parentId, true);
        }

        /// <summary>
        /// Lazily created and static, so every instance and every list shares one placeholder;
        /// getComboValue recognises it by its EmptyUnitStr text rather than by reference.
        /// </summary>
        static IDataClass emptyAtuUnit
        {
            get
            {
                if (_emptyAtuUnit == null)
                {
                    _emptyAtuUnit = DataClassFactory.CreateATUUnit();
                    _emptyAtuUnit["Atu_name"] = EmptyUnitStr;
                }
                return _emptyAtuUnit;
            }
        }

        /// <summary>
        /// Only dictionaries with CanBeEmpty set are reset; the three unit-type dictionaries are
        /// designed with it set.
        /// </summary>
        void selectEmptyUnit(ComboBoxDictionary cb)
        {
            if (cb.CanBeEmpty)
                cb.SelectedItem = cb.EmptyItem;
        }


	    /// <summary> 
        /// Clean up any resources being used.
	    /// </summary>
        protected override void Dispose(bool disposing)
	    {
            // Standard dispose pattern: managed components are released only when called from
            // Dispose(), not from a finalizer.
            if (disposing && (components != null))
			{
                components.Dispose();
			}
            base.Dispose(disposing);
		}
		#endregion

        #region Helper functions
        /// <summary>
        /// A static one-item list that holds only the placeholder. It is cached in the static coll
        /// field, so every combo cleared by ClearCombo shares this same list.
        /// </summary>
        static IBindableCollection emptyCollection
        {
            get
            {
                if (coll == null)
                {
                    var listColl = DCFactory.CreateDataClassCollection();
                    listColl.Add(emptyAtuUnit);
                    coll = DataClassFactory.CreateBindableDataClassCollection(listColl);
                }
                return coll;
            }
        }

        /// <summary>
        /// Nesting depth of DisableCombos. Only the outermost call saves the enabled states, and
        /// only the matching outermost EnableCombos restores them.
        /// </summary>
        int _comboDisableCnt;

        /// <summary>
        /// Saves the three enabled states and disables the controls. The region combo stays enabled
        /// when it is the sender, so its own change does not disable it. Example: FillFields calls
        /// it with null (count 0 to 1, states saved), then selectionChanged calls it with the
        /// region combo (count 1 to 2, it returns at once, and the region combo stays disabled).
        /// </summary>
        void DisableCombos(ControlBase sender)
        {
            // The post-increment compares the old count, so only the first caller gets past this
            // line.
            if (_comboDisableCnt++ > 0)
                return;
            fRegionState = comboRegion.Enabled;
            fDistrictState = comboDistrict.Enabled;
            fSettlementState = comboSettlement.Enabled;
            if (sender != comboRegion)
                comboRegion.Enabled = false;
            comboDistrict.Enabled = false;
            comboSettlement.Enabled = false;
        }

        void EnableCombos()
        {
            // The pre-decrement restores states only when the count drops back to zero; inner
            // calls just unwind.
            if (--_comboDisableCnt > 0)
                return;
            comboRegion.Enabled = fRegionState;
            comboDistrict.Enabled = fDistrictState;
            comboSettlement.Enabled = fSettlementState;
        }

        /// <summary>
        /// Resets a combo to the shared placeholder list with the placeholder selected, and clears
        /// its Tag. It also puts back the default caption, which setCaption may have replaced with
        /// a unit-type name.
        /// </summary>
        void ClearCombo(ComboBoxLabel cbl)
        {
            if (cbl == null)
                return;
            if (cbl.ComboBox == null)
                return;
            cbl.ComboBox.DataSource = emptyCollection;
            cbl.ComboBox.SelectedIndex = 0;
            cbl.Tag = null;
            cbl.Caption = getDefaultCaption(cbl);
        }

        void fillInCombo(ComboBoxLabel cb, IBindableCollection dataSource)
        {
            cb.ComboBox.DataSource = dataSource;
        }

        /// <summary>
        /// Treats the combo as empty when it is null, when its DataSource is not an
        /// IDataClassCollection or has no items, or when it holds a single item with no "name".
        /// </summary>
        bool isComboEmpty(System.Windows.Forms.ComboBox cb)
        {
            if (cb == null)
                return true;
            IDataClassCollection coll = cb.DataSource as IDataClassCollection;
            if (coll == null || coll.Count == 0)
                return true;
            if (coll.Count == 1 && coll[0]["name"] == null)
                return true; // solution for ComboBoxDictionary
            return false;
        }

        /// <summary>
        /// Maps only the Region level to the region combo. Any other level, a null record or a
        /// missing level gives null, and the level is expected to be stored as a double.
        /// </summary>
        ComboBoxLabel getComboBy(IDataClass dc)
        {
            if (dc == null || dc["Atu_level"] == null)
                return null;
            if ((double)dc["Atu_level"] == (double)ATULevel.Region)
                return comboRegion;
            return null;
        }

        /// <summary>
        /// True only when the selected item is a data object with a non-null "name"; FillFields
        /// uses this to decide whether to run selectionChanged after loading a region.
        /// </summary>
        bool valueSelected(System.Windows.Forms.ComboBox cb)
        {
            if (cb == null)
                return false;

            IDataClass dc = cb.SelectedItem as IDataClass;
            if (dc == null)
                return false;
            if (dc["name"] == null)
                return false;
            return true;
        }

        /// <summary>
        /// Returns a fresh blank unit for no selection, an empty item, the placeholder (matched by
        /// its text) or an item with empty text, so the preview never receives the placeholder as a
        /// real region.
        /// </summary>
        IDataClass getComboValue(ComboBoxLabel combo)
        {
            IDataClass dc = combo.ComboBox.SelectedItem as IDataClass;
            if (dc == null)
                return DataClassFactory.CreateATUUnit();
            if (dc.IsEmpty || dc.ToString() == EmptyUnitStr || dc.ToString().Length == 0)
                return DataClassFactory.CreateATUUnit();
            return combo.ComboBox.SelectedItem as IDataClass;
        }

        /// <summary>
        /// Returns false and shows a message when the country and type pair is not allowed, and
        /// moves the type toward an allowed value. It always accepts while events are disabled or
        /// when editing is off.
        /// </summary>
        bool checkAddressType()
        {
            if (EventsDisabled) //блокували обрабку, грузимо
                return true;
            if (!allowEdit)
                return true;
            // These are reason codes, not dicType ids: reason 1 (foreign) switches the type to id
            // 2, and reason 2 switches it to id 1.
            const int foreigneAddr = 1;
            const int denormAddr = 2;
            int reason = 0;
            // If setting the type below raises DicTypeSelected, its nested check returns true at
            // once because events are disabled here, so the handler only updates the panels.
            DisableEvents();
            try
            {
                // No country chosen yet, either empty or "0", is accepted, so the check does not
                // fire while the dictionary is still loading.
                if (string.IsNullOrEmpty(cbCountryDic.SelectedItemByName) || cbCountryDic.SelectedItemByName == "0")
                {
                    //сделаем паузу - выбрали нормальн. адрес - идет его загрузка
                    return true;
                }
                bool check = true;
                var msg = string.Empty;
                // Case one: foreign addresses are off but the country is not "УКРАЇНА", so the
                // type is forced to the free-text form.
                if (!enableForeignAddresses && cbCountryDic.SelectedItemByName != "УКРАЇНА")
                {
                    msg = "Іноземні адреси не дозволені";
                    reason = foreigneAddr;
                    check = false;
                }

                if (check)
                {
                    // Case two: the free-text type is rejected for "УКРАЇНА" or when free-text
                    // addresses are off, and the type is set back to normal.
                    if (dicType.SelectedItemById == 2)
                    {
                        if (cbCountryDic.SelectedItemByName == "УКРАЇНА" || !enableDenormalizedAddress)
                        {
                            // Placeholder {1} takes the country and {0} takes the type name, which
                            // reverses the argument order.
                            msg = string.Format("Для '{1}' тип адреси '{0}' не дозволений", dicType.SelectedItem["Name"], cbCountryDic.SelectedItem);
                            reason = denormAddr;
                            check = false;
                        }
                    }
                    else if (cbCountryDic.SelectedItemByName != "УКРАЇНА")
                    {
                        if (cbCountryDic.SelectedItem == null)
                            msg = string.Format("Тип адреси '{0}' не дозволений", dicType.SelectedItem["Name"]);
                        else
                            msg = string.Format("Для '{1}' тип адреси '{0}' не дозволений", dicType.SelectedItem["Name"], cbCountryDic.SelectedItem);
                        reason = foreigneAddr;
                        check = false;
                    }
                }
                

                if (!check)
                {
                    MessageBox.Show(this, msg, "Невірний тип адреси", MessageBoxButtons.OK);
                    switch (reason)
                    {
                        case foreigneAddr:
                            dicType.SelectedItemById = 2; //set denorm
                            break;
                        case denormAddr:
                            dicType.SelectedItemById = 1; //set norm
                            break;
                    }
                    // Callers stop on false: DicTypeSelected skips the panel switch, and
                    // cbCountryDic_StateChanged skips the zip constraint update.
                    return false;
                }
                return true;
            }
            finally
            {
                // Also runs on the early return for an empty country, so the lock is always
                // released.
                EnableEvents();
            }
        }


	    #endregion
        #region Class data

        /// <summary>
        /// Placeholder text; it is both displayed and used to recognise the placeholder item.
        /// </summary>
        const string EmptyUnitStr = "- не визначено -";
        /// <summary>
        /// These three fields hold the enabled states saved by the outermost DisableCombos call.
        /// </summary>
        bool fDistrictState;
        bool fRegionState;
        bool fSettlementState;
        static IDataClass _emptyAtuUnit;
        /// <summary>
        /// When false, checkAddressType accepts everything and turning foreign addresses off does
        /// not reset the country.
        /// </summary>
        readonly bool allowEdit;
        readonly ComboBoxLabel[] comboLevels;
        readonly bool enableDenormalizedAddress;
        
        /// <summary>
        /// When true, LoadAtu keeps only units with ATU_OBJ_STATUS equal to 1.
        /// </summary>
        readonly bool filterAtuUnits;

        /// <summary>
        /// dicType ids; other parts of the file compare against the literals 1 and 2 for the same
        /// meaning.
        /// </summary>
        const int NormalAddress = 1, DenormalizedAddress = 2;
        /// <summary>
        /// True only while the main constructor runs.
        /// </summary>
        readonly bool isLoading;
        /// <summary>
        /// Static cache behind emptyCollection; locals named coll in setItem and FillFields hide
        /// it.
        /// </summary>
        static IBindableCollection coll;
        /// <summary>
        /// The record last assigned or created by the getter; the getter writes the controls into
        /// this same object.
        /// </summary>
        IDataClass mAddr;

        /// <summary>
        /// Event suppression depth; handlers that check EventsDisabled do nothing while it is above
        /// zero.
        /// </summary>
        int _eventLock;

        /// <summary>
        /// Set by the Address setter when the record has no "additional" text. FillFields then uses
        /// the default address if the record has no region, and clears the flag after use.
        /// </summary>
        bool useDefAddr;
        #endregion

        #region Dictionary UI events handlers

        /// <summary>
        /// Applies a type change. Id 1 resets the country outside loading, id 2 titles the
        /// free-text group, and any other id is forced back to normal; then it shows the matching
        /// panel and titles the normal group.
        /// </summary>
        private void DicTypeSelected(object sender, EventArgs e)
        {
            if (!checkAddressType())
                return;

            switch (dicType.SelectedItemById)
            {
                case 1: //NORM ADDRESS
                    textStreet.AllowEdit = true;
                    if (!isLoading)
                        cbCountryDic.SelectedItemByName = "УКРАЇНА";
                    break;
                case 2: //DENORM
                    grpDenormAddress.Text = FirstCharToUpper(dicType.SelectedItem["Name"].ToString());
                    break;
                default: //set normal address
                    cbCountryDic.SelectedItemByName = "УКРАЇНА";
                    dicType.SelectedItemById = 1;
                    break;
            }
            // Exactly one of the two panels is visible at any time.
            pnlDenormAddress.Visible = dicType.SelectedItemById == DenormalizedAddress;
            pnlNormalAddress.Visible = !pnlDenormAddress.Visible;
            grpNormalAddress.Text = FirstCharToUpper(dicType.SelectedItem["Name"].ToString());
        }

        /// <summary>
        /// Upper-cases only the first character and leaves the rest as it is, for example "abc"
        /// gives "Abc"; null or empty input is returned unchanged.
        /// </summary>
        string FirstCharToUpper(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;
            return string.Format("{0}{1}", char.ToUpper(source[0]), source.Remove(0,1));
        }

	    #endregion
        #region Form event handlers
        /// <summary>
        /// On load the index field takes its tag from Tag ("ZIP_CODE") when none is set, and each
        /// field gets its TO_ADDRESS constraint. setCountryConstraint then replaces the index
        /// constraint with one that depends on the country.
        /// </summary>
        private void AddressFrame_Load(object sender, EventArgs e)
        {
            if (dicType.SelectedItem != null)
                grpNormalAddress.Text = FirstCharToUpper(dicType.SelectedItem["Name"].ToString());
            if (string.IsNullOrEmpty(editIndex.ConstraintTag))
                editIndex.ConstraintTag = editIndex.Tag as string;
            applyConstraint(editIndex, "TO_ADDRESS", editIndex.ConstraintTag);
            applyConstraint(comboDistrict, "TO_ADDRESS", comboDistrict.ConstraintTag);
            applyConstraint(comboSettlement, "TO_ADDRESS", comboSettlement.ConstraintTag);
            applyConstraint(textBuilding, "TO_ADDRESS", textBuilding.ConstraintTag);
            applyConstraint(textStreet, "TO_ADDRESS", textStreet.ConstraintTag);
            applyConstraint(textHouse, "TO_ADDRESS", textHouse.ConstraintTag);
            applyConstraint(textNum, "TO_ADDRESS", textNum.ConstraintTag);
            setCountryConstraint();
        }

        /// <summary>
        /// Handles a region change. It is ignored while events are disabled; otherwise it
        /// suppresses events and combos, refreshes the caption and preview, and clears all
        /// dependent fields when the chosen item has no Id, as with the placeholder.
        /// </summary>
        private void selectionChanged(object sender, EventArgs e)
        {
            if (EventsDisabled)
                return;
            using (new CursorStack())
            {
                try
                {
                    ComboBoxLabel cbl = sender as ComboBoxLabel;
                    DisableEvents();
                    // Passing the sender keeps the region combo usable when the user changed it;
                    // the nested finally blocks release the event lock first and the combos last.
                    DisableCombos(cbl);
                    showAddressPreview();
                    try
                    {
                        if (cbl == null)
                            return;
                        setCaption(cbl);
                        IDataClass item = cbl.ComboBox.SelectedItem as IDataClass;
                        // The exception propagates after both finally blocks have restored the
                        // lock and the combos.
                        if (item == null)
                            throw new BaseSystemException("something goes wrong");
                        double? levelId = null;
                        if (item["Atu_type"] != null)
                            levelId = (double)item["Atu_type"];
                        double? atuId = null;
                        if (item["Id"] != null)
                            atuId = (double)item["Id"];
                        // The placeholder has no Id, so choosing it wipes district, settlement,
                        // street and the number fields, and resets the three type dictionaries to
                        // their first entry.
                        if (atuId == null) //no item for attr is select
                        {
                            comboDistrict.Text = string.Empty;
                            comboSettlement.Text = string.Empty;
                            textStreet.Text = string.Empty;
                            textBuilding.Text = string.Empty;
                            textHouse.Text = string.Empty;
                            textNum.Text = string.Empty;
                            cbBuildingDictionary.SelectedIndex = 0;
                            cbHouseDictionary.SelectedIndex = 0;
                            cbNumDictionary.SelectedIndex = 0;
                        }
                    }
                    finally
                    {
                        // Refreshed again so the preview reflects any fields just cleared.
                        showAddressPreview();
                        EnableEvents();
                    }
                }
                finally
                {
                    EnableCombos();
                }
            }
        }

        /// <summary>
        /// The building text can be edited only when a real building type is selected; the house
        /// and apartment handlers below follow the same rule.
        /// </summary>
        private void cbBuildingDictionary_Selected(object sender, EventArgs e)
        {
            showAddressPreview();
            textBuilding.AllowEdit = (cbBuildingDictionary.SelectedItem != null && cbBuildingDictionary.SelectedItem != cbBuildingDictionary.EmptyItem);
        }

        private void cbHouseDictionary_Selected(object sender, EventArgs e)
        {
            showAddressPreview();
            textHouse.AllowEdit = (cbHouseDictionary.SelectedItem != null && cbHouseDictionary.SelectedItem != cbHouseDictionary.EmptyItem);
        }

        private void cbNumDictionary_Selected(object sender, EventArgs e)
        {
            showAddressPreview();
            textNum.AllowEdit = (cbNumDictionary.SelectedItem != null && cbNumDictionary.SelectedItem != cbNumDictionary.EmptyItem);
        }

        /// <summary>
        /// When foreign and free-text addresses are both allowed, picking a foreign country
        /// switches the type to free text automatically instead of rejecting it; otherwise the pair
        /// is validated, and the zip constraint is updated only if it passes.
        /// </summary>
        private void cbCountryDic_StateChanged(object sender, EventArgs e)
        {
            if (enableForeignAddresses && cbCountryDic.SelectedItemByName != "УКРАЇНА" &&
                enableDenormalizedAddress && dicType.SelectedItemById != 2)
            {
                dicType.SelectedItemById = 2;
            }
            else if (!checkAddressType())
                return;
            setCountryConstraint();
        }

        /// <summary>
        /// Shared Leave handler for the index, street, district, settlement, house, building and
        /// apartment fields.
        /// </summary>
        private void editIndex_Leave(object sender, EventArgs e)
        {
            showAddressPreview();
        }

	    #endregion
        #region Working with Address class

        /// <summary>
        /// "УКРАЇНА" gets the ZIP_CODE rule for the index and every other country gets
        /// ZIP_CODE:FOREIGN.
        /// </summary>
        void setCountryConstraint()
        {
            if (cbCountryDic.SelectedItemByName == "УКРАЇНА")
                applyConstraint(editIndex, "TO_ADDRESS", "ZIP_CODE");
            else
                applyConstraint(editIndex, "TO_ADDRESS", "ZIP_CODE:FOREIGN");
        }

        /// <summary>
        /// Looks up a constraint by column alone when objName is empty, otherwise by object and
        /// column, and copies its limits onto the control. A null control or a missing constraint
        /// leaves things unchanged.
        /// </summary>
        void applyConstraint(IConstraintSupport ctl, string objName, string objColName)
        {
            if (ctl == null)
                return;
            Constraint constr = null;
            if (string.IsNullOrEmpty(objName))
                constr = DataAdapter.GetConstraint(objColName);
            else
                constr = DataAdapter.GetConstraint(objName, objColName);
            if (constr != null)
            {
                ControlConstraint ccm = new ControlConstraint();
                ccm.AllowedChars = constr.Content;
                ccm.MaxLength = constr.MaxLength;
                ccm.MinLength = constr.MinLength;
                ccm.TranslateToUppercase = constr.TranslateToUppercase;
                ctl.SetConstraint(ccm);
            }
        }

        /// <summary>
        /// Uses the selected unit's type name as the caption, lower-cased and then with the first
        /// letter raised; a one-letter name is simply upper-cased, and nothing changes when the
        /// combo is empty or the type has no name.
        /// </summary>
        void setCaption(ComboBoxLabel cbl)
        {
            if (cbl == null || isComboEmpty(cbl.ComboBox))
                return;
            IDataClass dc = cbl.ComboBox.SelectedItem as IDataClass;
            string caption = null;
            if (dc == null) //Область
            {
                caption = getDefaultCaption(cbl).ToLower();
                return;
            }
            IDataClass levelType = dc["EXTENDED", "Atu_type"] as IDataClass;
            if (levelType != null && levelType["Name"] != null)
                caption = levelType["Name"].ToString().ToLower();
            if (!string.IsNullOrEmpty(caption))
            {
                if (caption.Length == 1)
                    cbl.Caption = caption.ToUpper();
                else
                    cbl.Caption = string.Format("{0}{1}", Char.ToUpper(caption[0]), caption.Substring(1));
            }
        }

        /// <summary>
        /// Only the region combo has a default caption; any other combo gets an empty string.
        /// </summary>
        string getDefaultCaption(ComboBoxLabel cbl)
        {
            if (cbl == comboRegion)
                return "Область";
            return string.Empty;
        }

        /// <summary>
        /// Builds the preview from a new ADDRESS filled from the controls without the stored
        /// preview, plus the region as level1. Until mAddr exists, fillAddress leaves that ADDRESS
        /// unfilled.
        /// </summary>
        void showAddressPreview()
        {
            IDataClass atuId = DataClassFactory.CreateATU();
            atuId["level1"] = getComboValue(comboRegion);
            ADDRESS adr = new ADDRESS();
            fillAddress(adr, false);
            editAddressPreview.Text = adr.GetAddressPreview(atuId);
        }

        /// <summary>
        /// Gets or sets the Address.
        /// </summary>
        /// <value>The address.</value>
        public IDataClass Address
        {
            // Each read writes the current control values, including the preview, into the same
            // object and returns it, so earlier references change on later reads.
            get
            {
                if (mAddr == null)
                    mAddr = DataClassFactory.CreateAddress();
                fillAddress(mAddr);
                return mAddr;
            }
            set
            {
                mAddr = value;
                // Example: a record with a region but no "additional" text sets the flag, but
                // FillFields uses the default address only when the region is null.
                useDefAddr = value == null || value.IsEmpty || ( value["additional"] == null || String.IsNullOrEmpty(value["additional"].ToString()));

                FillFields((IDataClass)mAddr.Clone());
            }
        }

        /// <summary>
        /// Copies the controls into addr, but does nothing while mAddr is null even if addr is a
        /// different object. The free-text branch nulls every structured field, and the normal
        /// branch clears "Additional", so a record never keeps data from the other form.
        /// </summary>
        void fillAddress(IDataClass addr, bool generatePreview)
        {
            using (new CursorStack())
            {
                if (mAddr == null)
                    return;
                IDataClass dc;

                //тип адреси (звичайна/очищена)
                dc = dicType.SelectedItem;
                if (dc != null && dc["name"] != null)
                    addr["ad_type"] = dc["name"];

                //індекс
                if (!string.IsNullOrEmpty(editIndex.Text))
                {
                    addr["zip_code"] = editIndex.Text;
                }
                else
                    addr["zip_code"] = null;

                if (dicType.SelectedItemById == DenormalizedAddress)
                {
                    addr["Additional"] = eDenormAddress.Text;
                    addr["country"] = cbCountryDic.SelectedItemByName;

                    //явно выпиливаем поля для другой ветки
                    addr["street"] = null;
                    addr["ad_building_type"] = null;
                    addr["building"] = null;
                    addr["ad_house_type"] = null;
                    addr["house"] = null;
                    addr["region"] = null;
                    addr["district"] = null;
                    addr["settlement"] = null;
                    addr["ad_num_type"] = null;
                    addr["num"] = null;
                }
                else
                {
                    addr["Additional"] = null;
                    //для норм. адреси
                    if (!string.IsNullOrEmpty(cbCountryDic.SelectedItemByName) && cbCountryDic.SelectedItemByName != "-1")
                        addr["country"] = cbCountryDic.SelectedItemByName;

                    dc = comboRegion.ComboBox.SelectedItem as IDataClass;
                    if (dc == null)
                        addr["region"] = null;
                    else
                        addr["region"] = dc["atu_name"];

                    if (!string.IsNullOrEmpty(textStreet.Text))
                    {
                        addr["street"] = textStreet.Text;
                    }
                    else
                        addr["street"] = null;

                    if (!string.IsNullOrEmpty(comboDistrict.Text))
                    {
                        addr["district"] = comboDistrict.Text;
                    }
                    else
                        addr["district"] = null;

                    if (!string.IsNullOrEmpty(comboSettlement.Text))
                    {
                        addr["settlement"] = comboSettlement.Text;
                    }
                    else
                        addr["settlement"] = null;

                    // Each number is stored only together with a real type; with no type chosen,
                    // both the number and its type are nulled even if text was typed.
                    fillDictAttr("building", cbBuildingDictionary, textBuilding.Text, addr);
                    fillDictAttr("house", cbHouseDictionary, textHouse.Text, addr);
                    fillDictAttr("num", cbNumDictionary, textNum.Text, addr);
                }

                // The preview is taken from the record's own string form after all fields are set.
                if (generatePreview)
                    addr["preview"] = addr.ToString();
            }
        }

        void fillAddress(IDataClass addr)
        {
            fillAddress(addr, true);
        }

        /// <summary>
        /// Writes "ad_&lt;name&gt;_type" and the number text when a named, non-empty type is
        /// selected, and nulls both otherwise.
        /// </summary>
        void fillDictAttr(string attrName, ComboBoxDictionary cbd, string tbText, IDataClass addr)
        {
            IDataClass level;
            level = cbd.SelectedItem;
            if (level != null && level["name"] != null && cbd.SelectedItem != cbd.EmptyItem)
            {
                addr["ad_" + attrName + "_type"] = level["name"];
                addr[attrName] = tbText;
            }
            else
            {
                addr["ad_" + attrName + "_type"] = null;
                addr[attrName] = null;
            }
        }

        /// <summary>
        /// Like the string overload, but it reads the text from a TextBox and does not compare
        /// against EmptyItem.
        /// </summary>
        void fillDictAttr(string attrName, ComboBoxDictionary cbd, TextBox tb, IDataClass addr)
        {
            IDataClass level;
            level = cbd.SelectedItem;
            if (level != null && level["name"] != null)
            {
                addr["ad_" + attrName + "_type"] = level["name"];
                addr[attrName] = tb.Text;
            }
            else
            {
                addr["ad_" + attrName + "_type"] = null;
                addr[attrName] = null;
            }
        }

        /// <summary>
        /// Selects dc in a unit combo, loading dc's sibling units first when the combo has no data.
        /// A null or empty dc clears any non-region combo and selects its first entry, and the
        /// region list is never cleared, so the regions loaded at construction remain.
        /// </summary>
        void setItem(ComboBoxLabel cbl, IDataClass dc)
        {
            if (cbl == null)
                return;
            if (dc == null || dc.IsEmpty)
            {
                if (!isComboEmpty(cbl.ComboBox) && cbl != comboRegion)
                    ClearCombo(cbl);
                cbl.ComboBox.SelectedIndex = 0;
                return;
            }
            IBindableCollection coll;
            if (isComboEmpty(cbl.ComboBox) && dc["atu_name"] != null)
            {
                // Loads the units at dc's level that share its parent; the level and parent are
                // expected to be stored as doubles.
                coll = LoadAtu((ATULevel)(double)dc["Atu_level"], (double)dc["Atu_atu_id"]);
                fillInCombo(cbl, coll);
            }
            else
                coll = cbl.ComboBox.DataSource as IBindableCollection;
            if (coll == null)
                return;
            // The list's own item with the same name replaces dc so that IndexOf can find it. If
            // no name matches and dc is not in the list, the selection is left unchanged.
            IDataClassCollection coll1 = coll.Find("atu_name", dc["atu_name"]);
            if (coll1.Count > 0)
                dc = coll1[0];
            int index = coll.IndexOf(dc);
            if (index >= 0)
                cbl.ComboBox.SelectedIndex = index;
        }

        /// <summary>
        /// 	<para>заповнення полів адреси даними по табл. ADDRESS</para>
        /// </summary>
        public void FillFields(IDataClass addr)
        {
            // Copies a record into the controls with events suppressed throughout. The region
            // comes first, from the record or from the default address, then country, index, type,
            // street, the three numbered parts, the free-text address, and last the settlement and
            // district.
            using (new CursorStack())
            {
                IDataClassCollection coll = null;
                DisableEvents();
                try
                {
                    // The stored region value is passed as the ATU_ID used to load the unit
                    // hierarchy.
                    if (addr["region"] != null)
                    {
                        ParamCollection pc = new ParamCollection();
                        pc.Add("ATU_ID", addr["region"].ToString());
                        coll = DataAdapter.LoadATUHierarchy(pc);
                    }
                    else if (useDefAddr)
                    {
                        coll = DataAdapter.DefaultAddress;
                        if(coll != null)
                            for (var i = coll.Count - 1; i >= 0; i--)
                            {
                                if (coll[i]["name"] != null)
                                {
                                    var pc = new ParamCollection {{"ATU_ID", coll[i]["name"].ToString()}};
                                    coll = DataAdapter.LoadATUHierarchy(pc);
                                    break;
                                }
                            }
                        // One-shot: later calls to FillFields do not fall back to the default
                        // address.
                        useDefAddr = false;
                    }

                    if (coll != null && coll.Count > 0)
                    {
                        try
                        {
                            DisableCombos(null);
                            // Events are released here so that the direct selectionChanged call
                            // passes its EventsDisabled check; if an outer caller also holds the
                            // lock, the count stays above zero and the call does nothing.
                            EnableEvents();
                            setItem(comboRegion, coll[0]);
                            if (valueSelected(comboRegion.ComboBox))
                                selectionChanged(comboRegion, EventArgs.Empty);
                        }
                        finally
                        {
                            // Takes the lock back before the remaining fields are set, and
                            // balances the DisableCombos call above.
                            DisableEvents();
                            EnableCombos();
                        }
                    }

                    if (addr["country"] != null)
                        cbCountryDic.SelectedItemByName = addr["country"].ToString();

                    if (addr["zip_code"] != null)
                    {
                        editIndex.Text = addr["zip_code"].ToString();
                    }

                    // The recorded type is applied after the country, so it takes precedence over
                    // any type change that setting the country may cause.
                    if (addr["ad_type"] != null)
                        dicType.SelectedItemByName = addr["ad_type"].ToString();

                    if (addr["street"] != null)
                    {
                        textStreet.Text = addr["street"].ToString();
                    }

                    if (addr["num"] != null)
                        textNum.Text = addr["num"].ToString();
                    // Convert.ToString turns null into an empty string, so a missing or empty type
                    // selects the empty item.
                    if (string.IsNullOrEmpty(Convert.ToString(addr["ad_num_type"])))
                        selectEmptyUnit(cbNumDictionary);
                    else
                        cbNumDictionary.SelectedItemByName = addr["ad_num_type"].ToString();

                    if (addr["house"] != null)
                        textHouse.Text = addr["house"].ToString();
                    if (string.IsNullOrEmpty(Convert.ToString(addr["ad_house_type"])))
                        selectEmptyUnit(cbHouseDictionary);
                    else
                        cbHouseDictionary.SelectedItemByName = addr["ad_house_type"].ToString();

                    if (addr["building"] != null)
                        textBuilding.Text = addr["building"].ToString();
                    if (string.IsNullOrEmpty(Convert.ToString(addr["ad_building_type"])))
                        selectEmptyUnit(cbBuildingDictionary);
                    else
                        cbBuildingDictionary.SelectedItemByName = addr["ad_building_type"].ToString();

                    if (addr["Additional"] != null) //для забезпечення відображення в рази обірваної адреси
                        eDenormAddress.Text = addr["Additional"].ToString();
                    // Settlement and district are set last because selectionChanged, run above for
                    // the region, clears them when the region has no Id.
                    if (addr["settlement"] != null)
                    {
                        comboSettlement.Text = addr["settlement"].ToString();
                    }
                    if (addr["district"] != null)
                    {
                        comboDistrict.Text = addr["district"].ToString();
                    }
                }
                finally
                {
                    // The preview is rebuilt even if loading failed, and then the lock is
                    // released.
                    showAddressPreview();
                    EnableEvents();
                }
            }
        }
        #endregion

        #region Event Locking

	    /// <summary>
	    /// True while any DisableEvents call is still unmatched.
	    /// </summary>
	    bool EventsDisabled
        {
            get { return _eventLock > 0; }
        }
	
        /// <summary>
        /// Each call must match an earlier DisableEvents call, or the counter stays above zero and
        /// handlers remain off.
        /// </summary>
        void EnableEvents()
        {
            System.Threading.Interlocked.Decrement(ref _eventLock);
        }

        void DisableEvents()
        {
            System.Threading.Interlocked.Increment(ref _eventLock);
        }

	    #endregion

        #region Component Designer generated code

        private ComboBoxDictionary dicType;
        private EditLabel editIndex;
        private ComboBoxDictionary cbCountryDic;
        private System.Windows.Forms.GroupBox grpDenormAddress;
        private EditLabel eDenormAddress;
        private System.Windows.Forms.Panel pnlDenormAddress;
        private System.Windows.Forms.Panel pnlNormalAddress;
        private System.Windows.Forms.GroupBox grpNormalAddress;
        private System.Windows.Forms.Label lblNum;
        private System.Windows.Forms.Label lblBuilding;
        private System.Windows.Forms.Label lblHouse;
        private ComboBoxLabel comboRegion;
        /// <summary>
        /// Despite their combo prefix, settlement and district are EditLabel text fields, and their
        /// Text is read and written directly.
        /// </summary>
        private EditLabel comboSettlement;
        private EditLabel comboDistrict;
        private EditLabel textBuilding;
        private ComboBoxDictionary cbNumDictionary;
        private EditLabel textNum;
        private ComboBoxDictionary cbHouseDictionary;
        private ComboBoxDictionary cbBuildingDictionary;
        private EditLabel textHouse;
        /// <summary>
        /// Computed by showAddressPreview; the constructor makes it read-only.
        /// </summary>
        private EditLabel editAddressPreview;
        private EditLabel textStreet;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.editIndex = new EditLabel();
            this.grpDenormAddress = new System.Windows.Forms.GroupBox();
            this.eDenormAddress = new EditLabel();
            this.pnlDenormAddress = new System.Windows.Forms.Panel();
            this.pnlNormalAddress = new System.Windows.Forms.Panel();
            this.grpNormalAddress = new System.Windows.Forms.GroupBox();
            this.textStreet = new EditLabel();
            this.editAddressPreview = new EditLabel();
            this.lblNum = new System.Windows.Forms.Label();
            this.lblBuilding = new System.Windows.Forms.Label();
            this.lblHouse = new System.Windows.Forms.Label();
            this.comboSettlement = new EditLabel();
            this.comboDistrict = new EditLabel();
            this.comboRegion = new ComboBoxLabel();
            this.textBuilding = new EditLabel();
            this.cbNumDictionary = new ComboBoxDictionary();
            this.textNum = new EditLabel();
            this.cbHouseDictionary = new ComboBoxDictionary();
            this.cbBuildingDictionary = new ComboBoxDictionary();
            this.textHouse = new EditLabel();
            this.cbCountryDic = new ComboBoxDictionary();
            this.dicType = new ComboBoxDictionary();
            this.grpDenormAddress.SuspendLayout();
            this.pnlDenormAddress.SuspendLayout();
            this.pnlNormalAddress.SuspendLayout();
            this.grpNormalAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // editIndex
            // 
            this.editIndex.AllowContent = "";
            this.editIndex.AllowEdit = true;
            this.editIndex.Caption = "Індекс";
            this.editIndex.ConstraintTag = null;
            this.editIndex.EditColor = System.Drawing.SystemColors.Window;
            this.editIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.editIndex.IsPassword = false;
            this.editIndex.LabelWidth = 120;
            this.editIndex.Location = new System.Drawing.Point(7, 29);
            this.editIndex.MaxLength = null;
            this.editIndex.MinLength = null;
            this.editIndex.MultiLine = false;
            this.editIndex.Name = "editIndex";
            this.editIndex.ReadOnly = false;
            this.editIndex.RegExPattern = "";
            this.editIndex.Size = new System.Drawing.Size(207, 26);
            this.editIndex.TabIndex = 10;
            this.editIndex.Value = "";
            this.editIndex.Leave += new System.EventHandler(this.editIndex_Leave);
            // 
            // grpDenormAddress
            // 
            this.grpDenormAddress.Controls.Add(this.eDenormAddress);
            this.grpDenormAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDenormAddress.Location = new System.Drawing.Point(0, 0);
            this.grpDenormAddress.Name = "grpDenormAddress";
            this.grpDenormAddress.Size = new System.Drawing.Size(485, 229);
            this.grpDenormAddress.TabIndex = 1;
            this.grpDenormAddress.TabStop = false;
            // 
            // eDenormAddress
            // 
            this.eDenormAddress.AllowContent = "";
            this.eDenormAddress.AllowEdit = true;
            this.eDenormAddress.Caption = "Адреса";
            this.eDenormAddress.ConstraintTag = null;
            this.eDenormAddress.EditColor = System.Drawing.SystemColors.Window;
            this.eDenormAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.eDenormAddress.IsPassword = false;
            this.eDenormAddress.LabelWidth = 97;
            this.eDenormAddress.Location = new System.Drawing.Point(48, 20);
            this.eDenormAddress.MaxLength = null;
            this.eDenormAddress.MinLength = null;
            this.eDenormAddress.MultiLine = true;
            this.eDenormAddress.Name = "eDenormAddress";
            this.eDenormAddress.ReadOnly = false;
            this.eDenormAddress.RegExPattern = "";
            this.eDenormAddress.Size = new System.Drawing.Size(426, 198);
            this.eDenormAddress.TabIndex = 1;
            this.eDenormAddress.Value = "";
            // 
            // pnlDenormAddress
            // 
            this.pnlDenormAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDenormAddress.Controls.Add(this.grpDenormAddress);
            this.pnlDenormAddress.Location = new System.Drawing.Point(5, 373);
            this.pnlDenormAddress.Name = "pnlDenormAddress";
            this.pnlDenormAddress.Size = new System.Drawing.Size(485, 229);
            this.pnlDenormAddress.TabIndex = 132;
            // 
            // pnlNormalAddress
            // 
            this.pnlNormalAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNormalAddress.Controls.Add(this.grpNormalAddress);
            this.pnlNormalAddress.Location = new System.Drawing.Point(1, 78);
            this.pnlNormalAddress.Name = "pnlNormalAddress";
            this.pnlNormalAddress.Size = new System.Drawing.Size(487, 285);
            this.pnlNormalAddress.TabIndex = 131;
            // 
            // grpNormalAddress
            // 
            this.grpNormalAddress.Controls.Add(this.textStreet);
            this.grpNormalAddress.Controls.Add(this.editAddressPreview);
            this.grpNormalAddress.Controls.Add(this.lblNum);
            this.grpNormalAddress.Controls.Add(this.lblBuilding);
            this.grpNormalAddress.Controls.Add(this.lblHouse);
            this.grpNormalAddress.Controls.Add(this.comboSettlement);
            this.grpNormalAddress.Controls.Add(this.comboDistrict);
            this.grpNormalAddress.Controls.Add(this.comboRegion);
            this.grpNormalAddress.Controls.Add(this.textBuilding);
            this.grpNormalAddress.Controls.Add(this.cbNumDictionary);
            this.grpNormalAddress.Controls.Add(this.textNum);
            this.grpNormalAddress.Controls.Add(this.cbHouseDictionary);
            this.grpNormalAddress.Controls.Add(this.cbBuildingDictionary);
            this.grpNormalAddress.Controls.Add(this.textHouse);
            this.grpNormalAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNormalAddress.Location = new System.Drawing.Point(0, 0);
            this.grpNormalAddress.Name = "grpNormalAddress";
            this.grpNormalAddress.Size = new System.Drawing.Size(487, 285);
            this.grpNormalAddress.TabIndex = 30;
            this.grpNormalAddress.TabStop = false;
            // 
            // textStreet
            // 
            this.textStreet.AllowContent = "";
            this.textStreet.AllowEdit = true;
            this.textStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textStreet.Caption = "Вулиця";
            this.textStreet.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textStreet.ConstraintTag = "STREET";
            this.textStreet.EditColor = System.Drawing.SystemColors.Window;
            this.textStreet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textStreet.IsPassword = false;
            this.textStreet.LabelWidth = 120;
            this.textStreet.Location = new System.Drawing.Point(6, 95);
            this.textStreet.MaxLength = null;
            this.textStreet.MinLength = null;
            this.textStreet.MultiLine = true;
            this.textStreet.Name = "textStreet";
            this.textStreet.ReadOnly = false;
            this.textStreet.RegExPattern = "";
            this.textStreet.Size = new System.Drawing.Size(476, 46);
            this.textStreet.TabIndex = 100;
            this.textStreet.Tag = "STREET";
            this.textStreet.Value = "";
            this.textStreet.Leave += new System.EventHandler(this.editIndex_Leave);
            // 
            // editAddressPreview
            // 
            this.editAddressPreview.AllowContent = "";
            this.editAddressPreview.AllowEdit = true;
            this.editAddressPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editAddressPreview.Caption = "Повна адреса";
            this.editAddressPreview.ConstraintTag = null;
            this.editAddressPreview.EditColor = System.Drawing.SystemColors.Window;
            this.editAddressPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.editAddressPreview.IsPassword = false;
            this.editAddressPreview.LabelWidth = 117;
            this.editAddressPreview.Location = new System.Drawing.Point(9, 228);
            this.editAddressPreview.MaxLength = null;
            this.editAddressPreview.MinLength = null;
            this.editAddressPreview.MultiLine = true;
            this.editAddressPreview.Name = "editAddressPreview";
            this.editAddressPreview.ReadOnly = false;
            this.editAddressPreview.RegExPattern = "";
            this.editAddressPreview.Size = new System.Drawing.Size(473, 54);
            this.editAddressPreview.TabIndex = 170;
            this.editAddressPreview.TabStop = false;
            this.editAddressPreview.Value = "";
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(65, 206);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(56, 13);
            this.lblNum.TabIndex = 145;
            this.lblNum.Text = "Квартира";
            this.lblNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBuilding
            // 
            this.lblBuilding.AutoSize = true;
            this.lblBuilding.Location = new System.Drawing.Point(77, 178);
            this.lblBuilding.Name = "lblBuilding";
            this.lblBuilding.Size = new System.Drawing.Size(43, 13);
            this.lblBuilding.TabIndex = 144;
            this.lblBuilding.Text = "Корпус";
            this.lblBuilding.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHouse
            // 
            this.lblHouse.Location = new System.Drawing.Point(71, 147);
            this.lblHouse.Name = "lblHouse";
            this.lblHouse.Size = new System.Drawing.Size(50, 24);
            this.lblHouse.TabIndex = 143;
            this.lblHouse.Text = "Будинок";
            this.lblHouse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboSettlement
            // 
            this.comboSettlement.AllowContent = "";
            this.comboSettlement.AllowEdit = true;
            this.comboSettlement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSettlement.Caption = "Населений пункт";
            this.comboSettlement.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.comboSettlement.ConstraintTag = "SETTLEMENT";
            this.comboSettlement.EditColor = System.Drawing.SystemColors.Window;
            this.comboSettlement.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboSettlement.IsPassword = false;
            this.comboSettlement.LabelWidth = 120;
            this.comboSettlement.Location = new System.Drawing.Point(6, 69);
            this.comboSettlement.MaxLength = null;
            this.comboSettlement.MinLength = null;
            this.comboSettlement.MultiLine = false;
            this.comboSettlement.Name = "comboSettlement";
            this.comboSettlement.ReadOnly = false;
            this.comboSettlement.RegExPattern = "";
            this.comboSettlement.Size = new System.Drawing.Size(476, 26);
            this.comboSettlement.TabIndex = 60;
            this.comboSettlement.Tag = "SETTLEMENT";
            this.comboSettlement.Value = "";
            this.comboSettlement.Leave += new System.EventHandler(this.editIndex_Leave);
            // 
            // comboDistrict
            // 
            this.comboDistrict.AllowContent = "";
            this.comboDistrict.AllowEdit = true;
            this.comboDistrict.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboDistrict.Caption = "Район";
            this.comboDistrict.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.comboDistrict.ConstraintTag = "DISTRICT";
            this.comboDistrict.EditColor = System.Drawing.SystemColors.Window;
            this.comboDistrict.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboDistrict.IsPassword = false;
            this.comboDistrict.LabelWidth = 120;
            this.comboDistrict.Location = new System.Drawing.Point(6, 43);
            this.comboDistrict.MaxLength = null;
            this.comboDistrict.MinLength = null;
            this.comboDistrict.MultiLine = false;
            this.comboDistrict.Name = "comboDistrict";
            this.comboDistrict.ReadOnly = false;
            this.comboDistrict.RegExPattern = "";
            this.comboDistrict.Size = new System.Drawing.Size(476, 26);
            this.comboDistrict.TabIndex = 50;
            this.comboDistrict.Tag = "DISTRICT";
            this.comboDistrict.Value = "";
            this.comboDistrict.Leave += new System.EventHandler(this.editIndex_Leave);
            // 
            // comboRegion
            // 
            this.comboRegion.AllowEdit = true;
            this.comboRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboRegion.AutoComplete = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboRegion.Caption = "Область";
            this.comboRegion.ConstraintTag = null;
            this.comboRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRegion.LabelWidth = 120;
            this.comboRegion.Location = new System.Drawing.Point(6, 17);
            this.comboRegion.Name = "comboRegion";
            this.comboRegion.Size = new System.Drawing.Size(476, 26);
            this.comboRegion.TabIndex = 40;
            this.comboRegion.ValidateText = true;
            this.comboRegion.StateChanged += new System.EventHandler(this.selectionChanged);
            // 
            // textBuilding
            // 
            this.textBuilding.AllowContent = "";
            this.textBuilding.AllowEdit = true;
            this.textBuilding.Caption = "label";
            this.textBuilding.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBuilding.ConstraintTag = "BUILDING";
            this.textBuilding.EditColor = System.Drawing.SystemColors.Window;
            this.textBuilding.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBuilding.IsPassword = false;
            this.textBuilding.LabelWidth = 0;
            this.textBuilding.Location = new System.Drawing.Point(256, 174);
            this.textBuilding.MaxLength = null;
            this.textBuilding.MinLength = null;
            this.textBuilding.MultiLine = false;
            this.textBuilding.Name = "textBuilding";
            this.textBuilding.ReadOnly = false;
            this.textBuilding.RegExPattern = "";
            this.textBuilding.Size = new System.Drawing.Size(80, 21);
            this.textBuilding.TabIndex = 140;
            this.textBuilding.Tag = "BUILDING";
            this.textBuilding.Value = "";
            this.textBuilding.Leave += new System.EventHandler(this.editIndex_Leave);
            // 
            // cbNumDictionary
            // 
            this.cbNumDictionary.ActualityDate = null;
            this.cbNumDictionary.AllowDrop = true;
            this.cbNumDictionary.AllowEdit = true;
            this.cbNumDictionary.CanBeEmpty = true;
            this.cbNumDictionary.ConstraintTag = null;
            this.cbNumDictionary.DefaultItemById = null;
            this.cbNumDictionary.EditColor = System.Drawing.SystemColors.Window;
            this.cbNumDictionary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbNumDictionary.LabelWidth = 0;
            this.cbNumDictionary.Location = new System.Drawing.Point(126, 201);
            this.cbNumDictionary.Name = "cbNumDictionary";
            this.cbNumDictionary.SelectedIndex = -1;
            this.cbNumDictionary.SelectedItem = null;
            this.cbNumDictionary.SelectedItemByName = null;
            this.cbNumDictionary.Size = new System.Drawing.Size(130, 26);
            this.cbNumDictionary.TabIndex = 150;
            this.cbNumDictionary.VisibleCaption = false;
            this.cbNumDictionary.ZDictionary = "AD_NUM_TYPE";
            this.cbNumDictionary.StateChanged += new System.EventHandler(this.cbNumDictionary_Selected);
            // 
            // textNum
            // 
            this.textNum.AllowContent = "";
            this.textNum.AllowEdit = true;
            this.textNum.Caption = "label";
            this.textNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textNum.ConstraintTag = "NUM";
            this.textNum.EditColor = System.Drawing.SystemColors.Window;
            this.textNum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textNum.IsPassword = false;
            this.textNum.LabelWidth = 0;
            this.textNum.Location = new System.Drawing.Point(256, 201);
            this.textNum.MaxLength = null;
            this.textNum.MinLength = null;
            this.textNum.MultiLine = false;
            this.textNum.Name = "textNum";
            this.textNum.ReadOnly = false;
            this.textNum.RegExPattern = "";
            this.textNum.Size = new System.Drawing.Size(80, 21);
            this.textNum.TabIndex = 160;
            this.textNum.Tag = "NUM";
            this.textNum.Value = "";
            this.textNum.Leave += new System.EventHandler(this.editIndex_Leave);
            // 
            // cbHouseDictionary
            // 
            this.cbHouseDictionary.ActualityDate = null;
            this.cbHouseDictionary.AllowDrop = true;
            this.cbHouseDictionary.AllowEdit = true;
            this.cbHouseDictionary.CanBeEmpty = true;
            this.cbHouseDictionary.ConstraintTag = null;
            this.cbHouseDictionary.DefaultItemById = null;
            this.cbHouseDictionary.EditColor = System.Drawing.SystemColors.Window;
            this.cbHouseDictionary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbHouseDictionary.LabelWidth = 0;
            this.cbHouseDictionary.Location = new System.Drawing.Point(126, 147);
            this.cbHouseDictionary.Name = "cbHouseDictionary";
            this.cbHouseDictionary.SelectedIndex = -1;
            this.cbHouseDictionary.SelectedItem = null;
            this.cbHouseDictionary.SelectedItemByName = null;
            this.cbHouseDictionary.Size = new System.Drawing.Size(130, 26);
            this.cbHouseDictionary.TabIndex = 110;
            this.cbHouseDictionary.VisibleCaption = false;
            this.cbHouseDictionary.ZDictionary = "AD_HOUSE_TYPE";
            this.cbHouseDictionary.StateChanged += new System.EventHandler(this.cbHouseDictionary_Selected);
            // 
            // cbBuildingDictionary
            // 
            this.cbBuildingDictionary.ActualityDate = null;
            this.cbBuildingDictionary.AllowDrop = true;
            this.cbBuildingDictionary.AllowEdit = true;
            this.cbBuildingDictionary.CanBeEmpty = true;
            this.cbBuildingDictionary.ConstraintTag = null;
            this.cbBuildingDictionary.DefaultItemById = null;
            this.cbBuildingDictionary.EditColor = System.Drawing.SystemColors.Window;
            this.cbBuildingDictionary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbBuildingDictionary.LabelWidth = 0;
            this.cbBuildingDictionary.Location = new System.Drawing.Point(126, 174);
            this.cbBuildingDictionary.Name = "cbBuildingDictionary";
            this.cbBuildingDictionary.SelectedIndex = -1;
            this.cbBuildingDictionary.SelectedItem = null;
            this.cbBuildingDictionary.SelectedItemByName = null;
            this.cbBuildingDictionary.Size = new System.Drawing.Size(130, 26);
            this.cbBuildingDictionary.TabIndex = 130;
            this.cbBuildingDictionary.VisibleCaption = false;
            this.cbBuildingDictionary.ZDictionary = "AD_BUILDING_TYPE";
            this.cbBuildingDictionary.StateChanged += new System.EventHandler(this.cbBuildingDictionary_Selected);
            // 
            // textHouse
            // 
            this.textHouse.AllowContent = "";
            this.textHouse.AllowEdit = true;
            this.textHouse.Caption = "label";
            this.textHouse.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textHouse.ConstraintTag = "HOUSE";
            this.textHouse.EditColor = System.Drawing.SystemColors.Window;
            this.textHouse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textHouse.IsPassword = false;
            this.textHouse.LabelWidth = 0;
            this.textHouse.Location = new System.Drawing.Point(256, 147);
            this.textHouse.MaxLength = null;
            this.textHouse.MinLength = null;
            this.textHouse.MultiLine = false;
            this.textHouse.Name = "textHouse";
            this.textHouse.ReadOnly = false;
            this.textHouse.RegExPattern = "";
            this.textHouse.Size = new System.Drawing.Size(80, 21);
            this.textHouse.TabIndex = 120;
            this.textHouse.Tag = "HOUSE";
            this.textHouse.Value = "";
            this.textHouse.Leave += new System.EventHandler(this.editIndex_Leave);
            // 
            // cbCountryDic
            // 
            this.cbCountryDic.ActualityDate = null;
            this.cbCountryDic.AllowDrop = true;
            this.cbCountryDic.AllowEdit = true;
            this.cbCountryDic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCountryDic.CanBeEmpty = false;
            this.cbCountryDic.ConstraintTag = null;
            this.cbCountryDic.DefaultItemById = null;
            this.cbCountryDic.EditColor = System.Drawing.SystemColors.Window;
            this.cbCountryDic.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbCountryDic.LabelWidth = 120;
            this.cbCountryDic.Location = new System.Drawing.Point(7, 55);
            this.cbCountryDic.Name = "cbCountryDic";
            this.cbCountryDic.SelectedIndex = -1;
            this.cbCountryDic.SelectedItem = null;
            this.cbCountryDic.SelectedItemByName = null;
            this.cbCountryDic.Size = new System.Drawing.Size(476, 26);
            this.cbCountryDic.TabIndex = 20;
            this.cbCountryDic.VisibleCaption = true;
            this.cbCountryDic.ZDictionary = "CL_STATE";
            this.cbCountryDic.StateChanged += new System.EventHandler(this.cbCountryDic_StateChanged);
            // 
            // dicType
            // 
            this.dicType.ActualityDate = null;
            this.dicType.AllowDrop = true;
            this.dicType.AllowEdit = true;
            this.dicType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dicType.CanBeEmpty = false;
            this.dicType.ConstraintTag = null;
            this.dicType.DefaultItemById = null;
            this.dicType.EditColor = System.Drawing.SystemColors.Window;
            this.dicType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dicType.LabelWidth = 120;
            this.dicType.Location = new System.Drawing.Point(7, 3);
            this.dicType.Name = "dicType";
            this.dicType.SelectedIndex = -1;
            this.dicType.SelectedItem = null;
            this.dicType.SelectedItemByName = null;
            this.dicType.Size = new System.Drawing.Size(476, 26);
            this.dicType.TabIndex = 150;
            this.dicType.VisibleCaption = true;
            this.dicType.ZDictionary = "AD_TYPE";
            this.dicType.StateChanged += new System.EventHandler(this.DicTypeSelected);
            // 
            // FrameAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlDenormAddress);
            this.Controls.Add(this.pnlNormalAddress);
            this.Controls.Add(this.editIndex);
            this.Controls.Add(this.cbCountryDic);
            this.Controls.Add(this.dicType);
            this.hlpProvFrames.SetHelpKeyword(this, "1050");
            this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "FrameAddress";
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(490, 365);
            this.Load += new System.EventHandler(this.AddressFrame_Load);
            this.grpDenormAddress.ResumeLayout(false);
            this.pnlDenormAddress.ResumeLayout(false);
            this.pnlNormalAddress.ResumeLayout(false);
            this.grpNormalAddress.ResumeLayout(false);
            this.grpNormalAddress.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
	}
}
