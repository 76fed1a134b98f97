/*
 * Shows the entries of a named dictionary as a column of radio buttons or check boxes inside a
 * group box. Setting ZDictionary, setting Kind, or a change of actuality date all lead to Change.
 * Change sets the group caption from the caption reader. Outside design mode it then loads the
 * dictionary for the actuality date, disposes the old items and builds one control per entry. Each
 * check change is passed on through FireStateChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
	// ************************************************************************
	/// <summary>
	/// Группа RadioButton для выбора одного параметра из справочника
	/// </summary>
	public class ZGroupDictionary : ControlBaseDict, IControlDictionary
	{
		private string mDictionary = "";
		/// <summary>
		/// справочник
		/// </summary>
		[Browsable(true)]
		public string ZDictionary
		{
			set
			{
				mDictionary = value;
				// The parameter set is replaced rather than added to, so it holds only the current
				// dictionary name under the key "Dictionary".
				ParamSet = new Mileren.MELREZA.Common.Parameters.ParamCollection();
				ParamSet.Add("Dictionary", mDictionary, false);
				//мы никак не храним изменения от пользователя, только справочник
				AssignFromDictionary();
			}

			get
			{
				return mDictionary;
			}
		}

		private DataReader mDataReader;
		private List<Object> mItems;
		/// <summary>
		/// Defaults to Simple, the first enum member, so radio buttons are built until Kind is
		/// changed.
		/// </summary>
		private ChoiceKind mChoiseKind;
		private IContainer components;
		private GroupBox group;

		[Browsable(true)]
		public ChoiceKind Kind
		{
			set
			{
				mChoiseKind = value;
				AssignFromDictionary();
			}

			get
			{
				return mChoiseKind;
			}
		}

		// --------------------------------------------------------------------
		private void AssignFromDictionary()
		{
			Change(this, EventArgs.Empty);
		}

		// --------------------------------------------------------------------
		private void Change(Object sender, EventArgs e)
		{
			// The caption is looked up even in design mode, so the designer still shows the group
			// title.
			group.Text = mDataReader.GetCaption(mDictionary);
			if(! DesignMode)
			{
				Mileren.MELREZA.Common.IDataClassCollection data = DataAdapter.LoadDomainDictionary(mDictionary, ActualityDate);
				for(int i = 0; i < mItems.Count; i++)
				{
					Control item = mItems[i] as Control;
					if(item != null)
					{
						// Each old item is taken out of the group and disposed, so repeated
						// rebuilds do not pile up controls.
						item.Parent = null;
						item.Dispose();
					}
					mItems[i] = null;
				}
				mItems.Clear();
				for(int i = 0; i < data.Count; i++)
				{
					switch(mChoiseKind)
					{
						case ChoiceKind.Simple:
							RadioButton rb = new RadioButton();
							rb.Text = data[i]["Name"].ToString();
							// The entry Id is kept in Tag as a string, while Text shows its Name.
							rb.Tag = data[i]["Id"].ToString();
							rb.Name = "Item" + i.ToString();
							rb.AutoSize = true;
							rb.TabIndex = i;
							// The first row is shifted down one step to clear the caption. With a
							// button height of 24, item 0 sits at y 32 and item 1 at y 64.
							rb.Location = new Point(8, (i + 1) * (rb.Height + 8));
							rb.Parent = group;
							rb.CheckedChanged += new EventHandler(CheckedChanged);
							mItems.Add(rb);
							break;
						case ChoiceKind.CheckBox:
							CheckBox cb = new CheckBox();
							cb.Text = data[i]["Name"].ToString();
							cb.Tag = data[i]["Id"].ToString();
							cb.Name = "Item" + i.ToString();
							cb.AutoSize = true;
							cb.TabIndex = i;
							cb.Location = new Point(8, (i + 1) * (cb.Height + 8));
							cb.Parent = group;
							cb.CheckedChanged += new EventHandler(CheckedChanged);
							mItems.Add(cb);
							break;
					}
				}
			}
		}

		protected override void ActualityDateChanged()
		{
			AssignFromDictionary();
		}

		// --------------------------------------------------------------------
		private void CheckedChanged(object sender, EventArgs e)
		{
			// Choosing a radio button also clears the previously checked one in the same group, so
			// one click can raise two state changes.
			FireStateChanged();
		}
		
		// --------------------------------------------------------------------
		public ZGroupDictionary()
		{
			mDataReader = new DataReader("Data\\Dictionaries.xml", "caption");
			// The reader and the list must exist before any setter runs Change.
			mItems = new List<Object>();
			InitializeComponent();
		}

		// --------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// --------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.group = new GroupBox();
			this.SuspendLayout();
			// 
			// group
			// 
			this.group.Dock = DockStyle.Fill;
			this.group.Location = new Point(0, 0);
			this.group.Name = "group";
			this.group.Size = new Size(235, 113);
			this.group.TabIndex = 0;
			this.group.TabStop = false;
			// 
			// ZGroupDictionary
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.group);
			this.Name = "RadioGoupDictionary";
			this.Size = new Size(235, 113);
			this.ResumeLayout(false);
		}

	}
}
