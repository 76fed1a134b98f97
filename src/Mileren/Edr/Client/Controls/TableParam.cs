/*
 * A user control that pairs a labelled text field with a "..." button. Clicking the button builds
 * a new modal OK/Cancel dialog and shows it, with a title chosen from ObjName. The parameter table
 * comes in through CustomApplyToControls and is read only by IsEmpty. The DataSet starts empty and
 * is exposed only through Local_DataSet.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls {
	public class TableParam : UserControl {
		private string caption;
		private Hashtable hash_param;
		private DataSet ds;
		private DialogOkCancel mForm;
		private string obj_name;
		private IContainer components;
		private EditLabel editText;
		private Button btn;
		public DataSet Local_DataSet {
			get { return this.ds; }
			set { this.ds = value; }
		}
		public string ObjName {
			get { return this.obj_name; }
			set { this.obj_name = value; }
		}
		public string Caption {
			get { return this.caption; }
			set { this.caption = value; }
		}
		/// <summary>
		/// True unless some value in the parameter table is a non-empty Hashtable; other value
		/// types are ignored. Needs CustomApplyToControls to have supplied a table first.
		/// </summary>
		public bool IsEmpty {
			get {
				bool e = true;
				foreach( object i in this.hash_param.Values ) {
					if( i is Hashtable ) {
						if( (i as Hashtable).Count > 0 ) {
							e = false;
							break;
						}
					}
				}
				return e;
			}
		}
		private void CreateFrame() {
		}
		private void CreateForm() {
			this.mForm = null;
			string e = "Параметри звіту";
			string i;
			// The dialog title depends on ObjName; any name other than the two tree names gets the
			// fallback title.
			if( this.ObjName == "OrgTree" )
				i = "Обмеження за ОДР/реєстратором";
			else if( this.ObjName == "OpTree" )
				i = "Обмеження щодо реєстраційних дій";
			else
				i = "Невідомо";

			this.mForm = new DialogOkCancel( e, i );
			this.mForm.Text = i;
			this.mForm.OnlyOneButton = false;
			this.mForm.VisibleLeftPanel = false;
		}		
		/// <summary>
		/// Each click makes a new dialog and replaces the previous mForm reference. The dialog's
		/// result is not read.
		/// </summary>
		private void btn_Click( object sender, EventArgs e ) {
			this.CreateFrame();
			this.CreateForm();
			this.mForm.ShowDialog( this );
		}
		private void editText_Load( object sender, EventArgs e ) {
			// Caption is copied only when the field loads, so later Caption changes are not shown.
			this.editText.Caption = this.Caption;
		}
		/// <summary>
		/// InitializeComponent runs first so the child controls exist. The caption stored here
		/// reaches the text field only when the field raises its Load event.
		/// </summary>
		public TableParam( string caption ) {
			this.InitializeComponent();
			this.caption = caption;
			this.ds = new DataSet();
		}
		public void CustomApplyToControls( Hashtable param ) {
			// A null table is ignored and the previous one kept.
			if( param == null )  return;
			this.hash_param = param;
		}
		protected override void Dispose( bool disposing ) {
			if( disposing && this.components != null )
				this.components.Dispose();
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			this.editText = new EditLabel();
			this.btn = new Button();
			this.SuspendLayout();
			this.editText.AllowContent = "";
			this.editText.AllowEdit = true;
			this.editText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.editText.Caption = "";
			this.editText.ConstraintTag = null;
			this.editText.EditColor = SystemColors.Window;
			this.editText.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204 );
			this.editText.IsPassword = false;
			this.editText.LabelWidth = 100;
			this.editText.Location = new Point( 0, 3 );
			this.editText.MaxLength = null;
			this.editText.MinLength = null;
			this.editText.MultiLine = false;
			this.editText.Name = "editText";
			this.editText.ReadOnly = false;
			this.editText.RegExPattern = "";
			this.editText.Size = new Size( 289, 21 );
			this.editText.TabIndex = 0;
			this.editText.Value = (object)"";
			this.editText.Load += new EventHandler( this.editText_Load );
			this.btn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btn.Location = new Point( 290, 3 );
			this.btn.Name = "btn";
			this.btn.Size = new Size( 35, 21 );
			this.btn.TabIndex = 1;
			this.btn.Text = "...";
			this.btn.UseVisualStyleBackColor = true;
			this.btn.Click += new EventHandler( this.btn_Click );
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( (Control)this.btn );
			this.Controls.Add( (Control)this.editText );
			this.Name = "TableParam";
			this.Size = new Size( 327, 28 );
			this.ResumeLayout( false );
		}
	}
}
