/*
 * Lists a subject's founders in a FounderList and shows beneath it a read-only total of their
 * authorized capital. The total is recomputed from the list's whole collection each time the list
 * raises CollectionChanged. Data moves in and out only through SetDocuments and GetDocuments,
 * which pass straight to the list. Edit permission set on the frame is forwarded to the list,
 * while the total field stays non-editable.
 */
namespace Mileren.Edr.Client.Frames
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Mileren.MELREZA.Common;
    using Mileren.Edr.Client;
    using Mileren.Edr.Client.Controls;
    using Mileren.Edr.Client.Frames;

    /// <summary>
    /// Ïàíåëü äîêóìåíòà "Ó÷àñòíèêè" áëàíêà ðåã. äåëà
    /// </summary>
    public class FrameBlankFounders : FrameListSubjectsData
    {
        private System.ComponentModel.IContainer components;
        private FounderList listFounders;
        private EditLabel editAuthCapital;

        public FrameBlankFounders()
        {
            this.InitializeComponent();
            this.listFounders.Tag = "MEMBERS";
            this.Tag = "MEMBERS";
            // The handler is attached last, so the total keeps its designer value until the list
            // first raises CollectionChanged.
            this.editAuthCapital.GetTextBox().BackColor = Color.Azure;
            this.listFounders.CollectionChanged += new EventHandler<CollectionChangedEventArgs>(listFounders_CollectionChanged);
        }

        /// <summary>
        /// Sums authorized_capital over all members except those whose Change_type truncates to 2;
        /// null entries and members without a capital are skipped. Both values are parsed from
        /// their text with double.Parse, so that text must be a number in the current culture's
        /// format. Example: capitals 1000 (no Change_type), 500 (Change_type 2.0) and 250
        /// (Change_type 1) give 1250.
        /// </summary>
        void listFounders_CollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            double authSum = 0;

            foreach (IDataClass richDc in e.Collection)
            {
                if (richDc == null) continue;

                if (richDc["Change_type"] == null || 2 != (int)double.Parse(richDc["Change_type"].ToString()))
                {
                    if(richDc["authorized_capital"] != null)
                        authSum += double.Parse(richDc["authorized_capital"].ToString());
                }
            }
            // The sum is shown with default double formatting in the current culture, so 1250
            // shows as 1250.
            this.editAuthCapital.Text = authSum.ToString();
        }

        /// <summary>
        /// Ïîëó÷èòü/óñòàíîâèòü òèïû èåðàðõèè ïîêàçûâàåìûõ ýëåìåíòîâ
        /// </summary>
        public string ListTag
        {
            // Reads and writes the list's Tag, which the constructor sets to MEMBERS.
            get { return this.listFounders.Tag.ToString(); }
            set { this.listFounders.Tag = value; }
        }


        /// <summary>
        /// Ïîëó÷èòü çàïèñü ýëåìåíòîâ, ñîäåðæàùóþ èíôîðìàöèþ î ó÷àñòíèêàõ
        /// </summary>
        /// <returns></returns>
        public IDataClassCollection GetDocuments()
        {
            return this.listFounders.GetDocuments();
        }

        /// <summary>
        /// Óñòàíîâèòü îòîáðàæàåìûå äàííûå î ó÷àñòíèêàõ
        /// </summary>
        /// <param name="coll"></param>
        public void SetDocuments(IDataClassCollection coll)
        {
            this.listFounders.SetDocuments(coll);
        }
        
        /// <summary>
        /// Ïðîïóñêíàòü àòðèáóò äîñòóïíîñòè ïàíåëè ê ðåäàêòèðîâàíèþ âíèç
        /// </summary>
        /// <param name="e">Àðãóìåíò ñîáûòèÿ</param>
        protected override void OnAllowEditChanged(EventArgs e)
        {
            // The base updates its own state first, and the list then copies the frame's resulting
            // AllowEdit value; editAuthCapital is not changed, so it stays read-only.
            base.OnAllowEditChanged(e);
            this.listFounders.AllowEdit = this.AllowEdit;
        }
        /// <summary>
        /// Î÷èñòèòü ðåñóðñû.
        /// </summary>
        /// <param name="disposing">True åñëè íóæíî óäàëèòü óïðàâëÿåìûå ðåñóðñû.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Ìåòîä ïîääåðæêè êîíñòðóêòîðà - íå èçìåíÿéòå
        /// åãî ñîäåðæèìîå ðåäàêòîðîì êîäà.
        /// </summary>
        private void InitializeComponent()
        {
            this.listFounders = new Mileren.Edr.Client.Controls.FounderList();
            this.editAuthCapital = new Mileren.MELREZA.Common.EditLabel();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Azure;
            this.shapeRectCaption.Background = System.Drawing.Color.Azure;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.CadetBlue;
            this.shapeRectCaption.Caption = "Засновники";
            this.shapeRectCaption.Size = new System.Drawing.Size(451, 317);
            // 
            // listFounders
            // 
            this.listFounders.AllowedActions = AllowedActions.Add | AllowedActions.Remove;
            this.listFounders.AllowEdit = true;
            this.listFounders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listFounders.BackColor = Color.Azure;
            this.listFounders.ChangeFilter = ChangeTypes.NoChange;
            this.listFounders.ConstraintTag = null;
            this.listFounders.DetailDialogCaption = null;
            this.listFounders.DetailDialogDescription = null;
            this.listFounders.DetailDialogHeader = "Засновник";
            this.listFounders.Location = new System.Drawing.Point(11, 41);
            this.listFounders.Name = "listFounders";
            this.listFounders.ShowButtons = true;
            this.listFounders.Size = new System.Drawing.Size(429, 219);
            this.listFounders.TabIndex = 34;
            this.listFounders.Tag = "MEMBERS";
            // 
            // editAuthCapital
            // 
            this.editAuthCapital.AllowContent = "";
            this.editAuthCapital.AllowEdit = false;
            this.editAuthCapital.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editAuthCapital.BackColor = Color.Azure;
            this.editAuthCapital.Caption = "Усього (грн.)";
            this.editAuthCapital.ConstraintTag = null;
            this.editAuthCapital.EditColor = System.Drawing.Color.Ivory;
            this.editAuthCapital.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.editAuthCapital.IsPassword = false;
            this.editAuthCapital.LabelWidth = 80;
            this.editAuthCapital.Location = new System.Drawing.Point(11, 266);
            this.editAuthCapital.MaxLength = null;
            this.editAuthCapital.MinLength = null;
            this.editAuthCapital.MultiLine = false;
            this.editAuthCapital.Name = "editAuthCapital";
            this.editAuthCapital.ReadOnly = true;
            this.editAuthCapital.Size = new System.Drawing.Size(429, 21);
            this.editAuthCapital.TabIndex = 1000000;
            this.editAuthCapital.TabStop = false;
            this.editAuthCapital.Tag = "authorized_capital";
            this.editAuthCapital.Value = "";
            // 
            // FrameBlankFounders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = Color.Ivory;
            this.BackgroundFrame = Color.Azure;
            this.BorderColorFrame = Color.CadetBlue;
            this.CaptionFrame = "Засновники";
            this.Controls.Add(this.editAuthCapital);
            this.Controls.Add(this.listFounders);
            this.hlpProvFrames.SetHelpKeyword(this, "1072");
            this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "FrameBlankFounders";
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(451, 317);
            this.Tag = "MEMBERS";
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.listFounders, 0);
            this.Controls.SetChildIndex(this.editAuthCapital, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
