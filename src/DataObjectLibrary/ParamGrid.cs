/*
 * Shows parameters as two side-by-side columns: names on the left panel, values on the right,
 * separated by a splitter. Assigning ParamCollection or ParamCollections stores the collections
 * and calls RefreshGrid, which builds a KeySeparator header per non-empty collection and a
 * KeyEditor per parameter, passing the two data panels as their parents. The rows live in
 * valuesEditors under keys built from collection and parameter names. RefreshCollection and
 * Validate look the rows up by those same keys, and the property getters call RefreshCollection so
 * callers see edited values. Scrolling shifts the top dock padding of both data panels together,
 * and CheckVScrollBar resets the range after each rebuild and resize.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for ParamGrid.
	/// </summary>
	public class ParamGrid : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlName;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel pnlValue;
		private System.Windows.Forms.Panel pnlValueHeader;
		private System.Windows.Forms.Panel pnlNameHeader;
		private System.Windows.Forms.Label lblValue;
		/// <summary>
		/// Stays null until a collection is assigned; the property getters and Validate check for
		/// null before using it.
		/// </summary>
		private ParamObjCollection[] paramCollections;
		/// <summary>
		/// Holds every row, KeySeparator or KeyEditor, as a KeyField, so they can be disposed and
		/// measured together.
		/// </summary>
		private Hashtable valuesEditors;
		private System.Windows.Forms.Panel pnlNameData;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.Panel pnlValueData;

		/// <summary>
		/// Header row keys use this prefix instead of a collection name, so they do not look like
		/// parameter keys.
		/// </summary>
		private static string cSeparatorName = "Separator";
		private static string cDivider = ".";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ParamGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            paramCollections = null;
            valuesEditors = new Hashtable();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlValue = new System.Windows.Forms.Panel();
			this.pnlValueData = new System.Windows.Forms.Panel();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.pnlValueHeader = new System.Windows.Forms.Panel();
			this.lblValue = new System.Windows.Forms.Label();
			this.splitter = new System.Windows.Forms.Splitter();
			this.pnlName = new System.Windows.Forms.Panel();
			this.pnlNameData = new System.Windows.Forms.Panel();
			this.pnlNameHeader = new System.Windows.Forms.Panel();
			this.lblName = new System.Windows.Forms.Label();
			this.pnlMain.SuspendLayout();
			this.pnlValue.SuspendLayout();
			this.pnlValueHeader.SuspendLayout();
			this.pnlName.SuspendLayout();
			this.pnlNameHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlValue);
			this.pnlMain.Controls.Add(this.splitter);
			this.pnlMain.Controls.Add(this.pnlName);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(384, 224);
			this.pnlMain.TabIndex = 0;
			// 
			// pnlValue
			// 
			this.pnlValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlValue.Controls.Add(this.pnlValueData);
			this.pnlValue.Controls.Add(this.vScrollBar);
			this.pnlValue.Controls.Add(this.pnlValueHeader);
			this.pnlValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlValue.Location = new System.Drawing.Point(155, 0);
			this.pnlValue.Name = "pnlValue";
			this.pnlValue.Size = new System.Drawing.Size(229, 224);
			this.pnlValue.TabIndex = 8;
			// 
			// pnlValueData
			// 
			this.pnlValueData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlValueData.Location = new System.Drawing.Point(0, 24);
			this.pnlValueData.Name = "pnlValueData";
			this.pnlValueData.Size = new System.Drawing.Size(208, 196);
			this.pnlValueData.TabIndex = 6;
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.Location = new System.Drawing.Point(208, 24);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(17, 196);
			this.vScrollBar.TabIndex = 5;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			// pnlValueHeader
			// 
			this.pnlValueHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlValueHeader.Controls.Add(this.lblValue);
			this.pnlValueHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlValueHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlValueHeader.Name = "pnlValueHeader";
			this.pnlValueHeader.Size = new System.Drawing.Size(225, 24);
			this.pnlValueHeader.TabIndex = 3;
			// 
			// lblValue
			// 
			this.lblValue.BackColor = System.Drawing.SystemColors.Control;
			this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblValue.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblValue.Location = new System.Drawing.Point(0, 0);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(221, 20);
			this.lblValue.TabIndex = 0;
			this.lblValue.Text = "Value";
			// 
			// splitter
			// 
			this.splitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter.Location = new System.Drawing.Point(152, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 224);
			this.splitter.TabIndex = 7;
			this.splitter.TabStop = false;
			// 
			// pnlName
			// 
			this.pnlName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlName.Controls.Add(this.pnlNameData);
			this.pnlName.Controls.Add(this.pnlNameHeader);
			this.pnlName.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlName.Location = new System.Drawing.Point(0, 0);
			this.pnlName.Name = "pnlName";
			this.pnlName.Size = new System.Drawing.Size(152, 224);
			this.pnlName.TabIndex = 6;
			// 
			// pnlNameData
			// 
			this.pnlNameData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlNameData.Location = new System.Drawing.Point(0, 24);
			this.pnlNameData.Name = "pnlNameData";
			this.pnlNameData.Size = new System.Drawing.Size(148, 196);
			this.pnlNameData.TabIndex = 6;
			// 
			// pnlNameHeader
			// 
			this.pnlNameHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlNameHeader.Controls.Add(this.lblName);
			this.pnlNameHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlNameHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlNameHeader.Name = "pnlNameHeader";
			this.pnlNameHeader.Size = new System.Drawing.Size(148, 24);
			this.pnlNameHeader.TabIndex = 4;
			// 
			// lblName
			// 
			this.lblName.BackColor = System.Drawing.SystemColors.Control;
			this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblName.Location = new System.Drawing.Point(0, 0);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(144, 20);
			this.lblName.TabIndex = 6;
			this.lblName.Text = "Name";
			// 
			// ParamGrid
			// 
			this.Controls.Add(this.pnlMain);
			this.Name = "ParamGrid";
			this.Size = new System.Drawing.Size(384, 224);
			this.Resize += new System.EventHandler(this.ParamGrid_Resize);
			this.pnlMain.ResumeLayout(false);
			this.pnlValue.ResumeLayout(false);
			this.pnlValueHeader.ResumeLayout(false);
			this.pnlName.ResumeLayout(false);
			this.pnlNameHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Disposes every existing row and rebuilds rows from each non-null collection. Keys are
        /// "collection.param", plus "Separator.collection" for a header row. A duplicate parameter
        /// name in one collection makes Hashtable.Add throw.
        /// </summary>
        public void RefreshGrid()
        {
            // Old rows are disposed before the table is cleared, because after Clear nothing here
            // refers to them.
            foreach (KeyField keyField in valuesEditors.Values)
            {
                keyField.Dispose();
            }

            valuesEditors.Clear();

            foreach (ParamObjCollection collection in paramCollections)
            {
                if (collection == null)
                    continue;

                // An empty collection gets no header row.
                if (collection.Count > 0)
                    valuesEditors.Add(cSeparatorName + cDivider + collection.Name, new KeySeparator(pnlNameData, pnlValueData, collection.Description));

                foreach (ParamObj po in collection)
                    valuesEditors.Add(collection.Name + cDivider + po.Name, new KeyEditor(pnlNameData, pnlValueData, po));
            }

            // Runs after all rows exist, so their Bottom values are known when the range is
            // computed.
            CheckVScrollBar();
        }

        /// <summary>
        /// Copies editor values back into the parameters. It looks up the keys RefreshGrid built,
        /// so the grid must have been filled from these same collections.
        /// </summary>
        public void RefreshCollection()
        {
            foreach (ParamObjCollection collection in paramCollections)
            {
                if (collection == null)
                    continue;

                foreach (ParamObj po in collection)
                    po.Value = ((KeyEditor)valuesEditors[collection.Name + cDivider + po.Name]).Value;
            }
        }

        /// <summary>
        /// Stops at the first failing parameter; that editor has already shown its message and
        /// taken focus.
        /// </summary>
        public bool Validate()
        {
            if (paramCollections == null)
                return true;

            foreach (ParamObjCollection collection in paramCollections)
            {
                if (collection == null)
                    continue;

                foreach (ParamObj po in collection)
                    if (!((KeyEditor)valuesEditors[collection.Name + cDivider + po.Name]).Validate())
                        return false;
            }

            return true; // Good! Collection validated
        }

        /// <summary>
        /// keyMax is the lowest row bottom. For example, rows ending at 300 in a 196-pixel panel
        /// give Maximum 114 (300 - 196 + 10). Padding is reset so the rows start again at the top.
        /// </summary>
        private void CheckVScrollBar()
        {
            int keyMax = 0;

            pnlNameData.DockPadding.Top = 0;
            pnlValueData.DockPadding.Top = 0;

            // Header rows count too, so a trailing header still extends the scroll range.
            foreach (KeyField keyField in valuesEditors.Values)
            {
                if (keyMax < keyField.Bottom)
                    keyMax = keyField.Bottom;
            }

            // The bar is shown only when the rows reach below the visible panel height.
            vScrollBar.Visible = pnlValueData.Height < keyMax;
            vScrollBar.Minimum = 0;
            // Value goes back to 0 to match the padding reset above, so the bar and the rows agree
            // after a rebuild or resize.
            vScrollBar.Value = 0;
            vScrollBar.Maximum = keyMax - pnlValueData.Height + 10;
        }

        /// <summary>
        /// A negative top padding shifts both columns by the same scroll amount, so names stay
        /// level with their values.
        /// </summary>
        private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            pnlNameData.DockPadding.Top = -e.NewValue;
            pnlValueData.DockPadding.Top = -e.NewValue;
        }

        private void ParamGrid_Resize(object sender, System.EventArgs e)
        {
            // A resize changes pnlValueData.Height, which both the visibility test and Maximum
            // depend on.
            CheckVScrollBar();
        }


        /// <summary>
        /// The header labels have their own Font set in InitializeComponent, so they would not
        /// follow the control's font without being set here as well.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;

                // The data panels are set too, so row controls placed on them pick up the same
                // font.
                lblName.Font = value;
                lblValue.Font = value;
                pnlNameData.Font = value;
                pnlValueData.Font = value;
            }
        }

	    /// <summary>
	    /// Text of the left column header.
	    /// </summary>
	    public string KeyFieldName 
	    {
	        get { return lblName.Text; }
	        set { lblName.Text = value; }
	    }

	    /// <summary>
	    /// Text of the right column header.
	    /// </summary>
	    public string ValueFieldName 
	    {
	        get { return lblValue.Text; }
            set { lblValue.Text = value; }
	    }

        /// <summary>
        /// Works on slot 0 only. The getter first copies editor values into the parameters. The
        /// setter creates a one-slot array if needed, replaces slot 0 and rebuilds the grid.
        /// </summary>
        public ParamObjCollection ParamCollection
        {
            get 
            {
                // Copies edited values into the parameters first, so the returned collection holds
                // what the user typed.
                if (paramCollections != null)
                    RefreshCollection();

                // Returns null if no collection has ever been assigned.
                return (paramCollections != null) ? paramCollections[0] : null;
            }
            set 
            {
                // An existing multi-slot array is kept, so its other collections stay and
                // RefreshGrid rebuilds their rows as well.
                if (paramCollections == null)
                    paramCollections = new ParamObjCollection[1];

                paramCollections[0] = value;
                RefreshGrid(); 
            }
        }

        public ParamObjCollection[] ParamCollections
        {
            get
            {
                if (paramCollections != null)
                    RefreshCollection();

                return paramCollections;
            }
            // Assigning null keeps the existing rows on screen.
            set
            {
                // The getter then returns this same array object.
                paramCollections = value;

                if (paramCollections != null)
                    RefreshGrid();
            }
        }
	}
}
