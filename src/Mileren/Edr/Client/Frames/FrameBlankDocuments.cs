/*
 * Fills a checked list with the entries of a domain dictionary valid at the frame's actuality
 * date, sorted by sort_order, and maps them to and from a data class's "documents" collection.
 * LoadFromDataClass keeps that collection in ParamSet under "SelectedItems" and then rebuilds the
 * list, so the list shows nothing until a non-empty data class is loaded. SaveToDataClass writes
 * back one record per list entry. The dictionary name defaults to "DOC_TYPE".
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using System.Collections.Generic;

namespace Mileren.Edr.Client.Frames {
    public partial class FrameBlankDocuments : Mileren.Edr.Client.Frames.FrameSubjectData {
        private string mDictionary = "DOC_TYPE";

        #region Конструктор и деструктор

        public FrameBlankDocuments() {
            InitializeComponent();
        }

        #endregion Конструктор и деструктор

        /// <summary>
        /// Rebuilds the list. An entry is checked when a saved record has doc_type equal to the
        /// entry's name and doc_state "1". For example, a record {doc_type "A", doc_state 1} checks
        /// entry "A", while entries with no record stay unchecked.
        /// </summary>
        private void UpdateItems()
        {
            Cursor.Current = Cursors.WaitCursor;
           
            // Suppresses repainting while the list is cleared and refilled, so EndUpdate below
            // redraws it once.
            frameDocuments.BeginUpdate();
            IDataClassCollection docs = DataAdapter.LoadDomainDictionary(Dictionary, this.ActualityDate);
            docs.Sort("sort_order",DataClassCollectionSortMode.Ascending);
            frameDocuments.Items.Clear();
            IDataClassCollection selitems = null;
            // A missing or non-collection SelectedItems value leaves selitems null, so every entry
            // is added unchecked.
            if (this.ParamSet.Exists("SelectedItems")) {
                selitems = (this.ParamSet["SelectedItems"].Value as IDataClassCollection);
            }
            Boolean chk = false;
            for (int i = 0; i < docs.Count; i++)
            {
                chk = false;
                if (selitems != null) {
                    IDataClassCollection oldname = selitems.Find("doc_type", docs[i]["name"].ToString());
                    if (oldname != null && oldname.Count > 0) {
                        // Only the first matching record counts. Saved states are integers, whose
                        // string form "1" matches here.
                        chk = (oldname[0]["doc_state"].ToString() == "1");
                    }
                }                
                frameDocuments.Items.Add(docs[i], chk);
            }
             frameDocuments.EndUpdate();

             Cursor.Current = Cursors.Default;
        }

        #region Публичные свойства

        /// <summary>
        /// Gets or sets the dictionary.
        /// </summary>
        /// <value>The dictionary.</value>
        public string Dictionary
        {
            get { return mDictionary; }
            set { mDictionary = value; }
        }

        #endregion Публичные свойства

        public override void LoadFromDataClass(IDataClass dc) {
            base.LoadFromDataClass(dc);
            if (dc != null && !dc.IsEmpty) {
                // Replaces any earlier selection so the rebuilt list reflects only this data
                // class. A null or empty dc leaves the list untouched.
                if (this.ParamSet.Exists("SelectedItems")) {
                    this.ParamSet.Remove("SelectedItems");
                }
                this.ParamSet.Add("SelectedItems", dc["documents"] as IDataClassCollection);
                UpdateItems();                
            }            
        }

        public override void SaveToDataClass(IDataClass dc) {
            if (dc != null) {
                IDataClassCollection doc_coll = DCFactory.CreateDataClassCollection();
                for (int i = 0; i < frameDocuments.Items.Count; i++) {
                    IDataClass doc = DataClassFactory.CreateDocument();
                    IDataClass item = frameDocuments.Items[i] as IDataClass;
                    doc["doc_type"] = item["name"].ToString();

                    // Every entry is written, unchecked ones with doc_state 0, so the saved
                    // collection holds one record per list entry.
                    if (frameDocuments.CheckedItems.IndexOf(item) > -1) {
                        doc["doc_state"] = 1;
                    } else {
                        doc["doc_state"] = 0;
                    }
                    doc_coll.Add(doc);
                }
                dc["documents"] = doc_coll;
            }
        }

        #region Обработчики событий

        /// <summary>
        /// A Dictionary value from ParamSet takes effect only for list rebuilds after this point.
        /// The list box is published under "CheckedListBox", replacing any earlier entry.
        /// </summary>
        private void DictionaryCheckListFrame_Load(object sender, System.EventArgs e) {
            if (ParamSet.Exists("Dictionary"))
                Dictionary = ParamSet["Dictionary"].Value.ToString();

            if (ParamSet.Exists("CheckedListBox"))
                ParamSet.Remove("CheckedListBox");

            ParamSet.Add("CheckedListBox", frameDocuments, true);
            frameDocuments.Select();
        }

        private void btnSelectAll_Click(object sender, System.EventArgs e) {
            for (int i = 0; i < frameDocuments.Items.Count; i++)
                frameDocuments.SetItemChecked(i, true);
        }

        private void btnClearAll_Click(object sender, System.EventArgs e) {
            for (int i = 0; i < frameDocuments.Items.Count; i++)
                frameDocuments.SetItemChecked(i, false);
        }

        private void frameDocuments_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter asks the host to close the frame with an OK result.
            if (e.KeyChar == (char)Keys.Enter)
                OnWantClose(DialogResult.OK);
        }
        #endregion Обработчики событий

    }
}
