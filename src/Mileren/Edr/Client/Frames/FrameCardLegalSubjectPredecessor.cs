/*
 * Extends the legal-subject card with a Predecessors tab: InitializeComponent builds a tab page
 * holding a docked predecessor list frame with role Predecessor, resizes the inherited pages and
 * frames, and adds the page to the inherited tab control. The constructor then registers the list
 * frame through AddFrameData and sets the final tab order.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.MELREZA.Common;

using Mileren.Edr.Client.DataObjects;
using DataObjectLibrary;

namespace Mileren.Edr.Client.Frames
{
	/// <summary>
    /// Карта юридичної особи з попередниками
	/// </summary>
	public class FrameCardLegalSubjectPredecessor : FrameCardLegalSubject
	{
		/// <summary>
		/// Обов'язкова змінна конструктора.
		/// </summary>
		private IContainer components = null;
        protected TabPage tabPagePredecessors;
        /// <summary>
        /// Список попередників
        /// </summary>
        protected FrameBlankPredecessors frameBlankPredecessors;

        public FrameCardLegalSubjectPredecessor()
        {
            // The inherited tab pages and frames it resizes must already exist; the base
            // constructor runs first and provides them.
            InitializeComponent();

            // Runs after InitializeComponent, which creates frameBlankPredecessors; before that
            // call the field is null.
            this.AddFrameData(frameBlankPredecessors);

            // Lists every tab of the card in display order, with predecessors placed between
            // contact info and registration info.
            FormUtils.ReorderTabs(tabControl, new TabPage[] { tabPageLegalSubject, tabPageInfo, tabPageBoss, tabPageFounders, tabPageActivityKinds, tabPageSigners, tabPageContactInfo, tabPagePredecessors, tabPageRegistrationInfo });
		}

		/// <summary>
		/// Очистка всех ресурсов.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the explicit disposing path releases components.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// Called last so the base card also releases its own resources.
			base.Dispose( disposing );
		}

		#region Код, за допомогою конструктора компонентів

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabPagePredecessors = new System.Windows.Forms.TabPage();
            this.frameBlankPredecessors = new FrameBlankPredecessors();
            this.tabPageSigners.SuspendLayout();
            this.tabPageFounders.SuspendLayout();
            this.tabPageBoss.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.tabPageContactInfo.SuspendLayout();
            this.tabPageRegistrationInfo.SuspendLayout();
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPagePredecessors.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageActivityKinds
            // 
            this.tabPageActivityKinds.Location = new System.Drawing.Point(4, 22);
            this.tabPageActivityKinds.Size = new System.Drawing.Size(902, 404);
            // 
            // tabPageSigners
            // 
            this.tabPageSigners.Location = new System.Drawing.Point(4, 22);
            this.tabPageSigners.Size = new System.Drawing.Size(902, 404);
            // 
            // frameBlankSigners
            // 
            this.frameBlankSigners.Size = new System.Drawing.Size(896, 398);
            // 
            // tabPageFounders
            // 
            this.tabPageFounders.Location = new System.Drawing.Point(4, 22);
            this.tabPageFounders.Size = new System.Drawing.Size(902, 404);
            // 
            // frameBlankFounders
            // 
            this.frameBlankFounders.Size = new System.Drawing.Size(896, 398);
            // 
            // tabPageBoss
            // 
            this.tabPageBoss.Location = new System.Drawing.Point(4, 22);
            this.tabPageBoss.Size = new System.Drawing.Size(902, 404);
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Location = new System.Drawing.Point(4, 40);
            this.tabPageInfo.Size = new System.Drawing.Size(644, 395);
            // 
            // frameLegalSubjectInfo1
            // 
            this.frameLegalSubjectInfo1.Size = new System.Drawing.Size(638, 389);
            // 
            // tabPageLegalSubject
            // 
            this.tabPageLegalSubject.Location = new System.Drawing.Point(4, 40);
            this.tabPageLegalSubject.Size = new System.Drawing.Size(644, 395);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
            this.frameBlankLegalSubjectBase.Size = new System.Drawing.Size(638, 389);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPagePredecessors);
            this.tabControl.Size = new System.Drawing.Size(652, 439);
            this.tabControl.Controls.SetChildIndex(this.tabPageRegistrationInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageContactInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageBoss, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageSigners, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageFounders, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageActivityKinds, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPagePredecessors, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
            // 
            // tabPagePredecessors
            // 
            this.tabPagePredecessors.Controls.Add(this.frameBlankPredecessors);
            this.tabPagePredecessors.Location = new System.Drawing.Point(4, 22);
            this.tabPagePredecessors.Name = "tabPagePredecessors";
            this.tabPagePredecessors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePredecessors.Size = new System.Drawing.Size(902, 404);
            this.tabPagePredecessors.TabIndex = 9;
            this.tabPagePredecessors.Text = "Попередники";
            this.tabPagePredecessors.UseVisualStyleBackColor = true;
            // 
            // frameBlankPredecessors
            // 
            this.frameBlankPredecessors.BackgroundFrame = System.Drawing.Color.Beige;
            this.frameBlankPredecessors.BorderColorFrame = System.Drawing.Color.DimGray;
            this.frameBlankPredecessors.CaptionFrame = "Попередники";
            this.frameBlankPredecessors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankPredecessors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankPredecessors.Location = new System.Drawing.Point(3, 3);
            this.frameBlankPredecessors.Name = "frameBlankPredecessors";
            this.frameBlankPredecessors.Size = new System.Drawing.Size(896, 398);
            this.frameBlankPredecessors.SubjRole = Mileren.Edr.Client.SubjectRole.Predecessor;
            this.frameBlankPredecessors.TabIndex = 0;
            this.frameBlankPredecessors.Tag = "MEMBERS";
            // 
            // FrameCardLegalSubjectPredecessor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameCardLegalSubjectPredecessor";
            this.Size = new System.Drawing.Size(652, 439);
            this.tabPageSigners.ResumeLayout(false);
            this.tabPageFounders.ResumeLayout(false);
            this.tabPageBoss.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageContactInfo.ResumeLayout(false);
            this.tabPageRegistrationInfo.ResumeLayout(false);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPagePredecessors.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
