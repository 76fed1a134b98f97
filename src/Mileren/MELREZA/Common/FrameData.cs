/*
 * Copies values between a frame's child controls and an IDataClass, using each control's string
 * Tag as the field key. LoadFromParamCollection takes the data object stored under the frame's own
 * Tag, remembers the collection and fills the controls. SaveToParamCollection writes the controls
 * back into InternalData and stores it under that Tag. During loading, each control also receives
 * the collection's actuality date and constraints obtained through GetControlData, and subscribers
 * to the two value events can take over single controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;

namespace Mileren.MELREZA.Common
{
	public class FrameData : FrameColor
	{
		/// <summary>
		/// Key under which the containing collection may carry a DateTime; both loading paths unbox
		/// its value directly as DateTime.
		/// </summary>
		private const string ACTUALITY_DATE = "ACTUALITY_DATE";

		protected internal IDataClass InternalData
		{
			get { return internalData; } 
			set { internalData = value; }
		}
		protected Parameters.ParamCollection ContainerParamCollection
		{
			get { return containerParamCollection; }

		}
		private IDataClass internalData;
		/// <summary>
		/// Set by LoadFromParamCollection and read afterwards by the per-control load handler.
		/// </summary>
		private Parameters.ParamCollection containerParamCollection = null;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Происходит при необходимости получения значения из тегапо тагу
		/// </summary>
		public event EventHandler<GetControlDataEventArgs> GetControlData;

		/// <summary>
		/// SubjRole is read through ConversionUtils.GetProperty, and the role id stays -1 when that
		/// yields null. The load handler applies the same constraint object it passed in, so
		/// handlers take effect by filling that object.
		/// </summary>
		protected void OnGetControlData(string tagValue, ControlConstraint constraint)
		{
			if (GetControlData != null)
			{
				object subjectRole = ConversionUtils.GetProperty(this, "SubjRole");
				int subjRoleId = -1;
				if (subjectRole != null)
					subjRoleId = Convert.ToInt32(subjectRole);

				GetControlDataEventArgs e = new GetControlDataEventArgs(tagValue, constraint, subjRoleId);
				GetControlData(this, e);
			}
			else
			{
				constraint = new ControlConstraint()
				{
					AllowedChars = null,
					MinLength = null,
					MaxLength = null,
					TranslateToUppercase = null,
				};
			}
		}

		public event EventHandler<ControlValueEventArgs> SetControlValueEvent;

		/// <summary>
		/// handled stays false unless a subscriber sets Handled; the load handler then skips the
		/// default SetControlValue for that control.
		/// </summary>
		protected void OnBeforeSetControlValue(object sender, Control control, IDataClass dataclass, out bool handled)
		{
			handled = false;
			if (SetControlValueEvent != null)
			{
				ControlValueEventArgs e = new ControlValueEventArgs(control, dataclass, handled);
				SetControlValueEvent(sender, e);
				handled = e.Handled;
			}
		}

		/// <summary>
		/// Происходит перед тем как покласть данные в таг элемента
		/// </summary>
		public event EventHandler<ControlValueEventArgs> GetControlValueEvent;

		/// <summary>
		/// Save-side counterpart: a subscriber that sets Handled keeps the default path from
		/// writing that control's value into the data class.
		/// </summary>
		protected void OnBeforeGetControlValue(object sender, Control control, IDataClass dataclass, out bool handled)
		{
			handled = false;
			if (GetControlValueEvent != null)
			{
				ControlValueEventArgs e = new ControlValueEventArgs(control, dataclass, handled);
				GetControlValueEvent(sender, e);
				handled = e.Handled;
			}
		}

		/// <summary>
		/// Changes the flag without raising AllowEditChanged, unlike the property setter.
		/// </summary>
		protected void CoreSetAllowEdit(bool value)
		{
			allowEdit = value;
		}

		private bool allowEdit = true;


		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		public virtual bool AllowEdit
		{
			get { return allowEdit; }
			set 
			{
				// The event fires only when the value actually changes.
				if (allowEdit != value)
				{
					CoreSetAllowEdit( value );
					OnAllowEditChanged( EventArgs.Empty );
				}
			}
		}

		[Category("Property Changed")]
		public event EventHandler AllowEditChanged;

		protected virtual void OnAllowEditChanged(EventArgs e)
		{
			if ( AllowEditChanged != null )
			{
				AllowEditChanged( this, e );
			}
		}

		public FrameData()
		{
			InitializeComponent();
			allowEdit = true;
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Recursively saves all controls values with its Tag properties set to DataClass
		/// </summary>
		/// <param name="paramCollection">ParamCollection object, DataClass object to save to - specific DataClass object depends on Tag properties</param>
		public void SaveToParamCollection(Parameters.ParamCollection paramCollection)
		{
			// Controls are saved into InternalData first, even when the frame has no Tag.
			SaveToDataClass();
			if ( this.Tag != null )
			{
				string tag = this.Tag.ToString();

				if (!string.IsNullOrEmpty(tag))
				{
					if (paramCollection == null)
					{
						throw new ArgumentException("paramCollection == null");
					}

					// With an UPDATE parameter in ParamSet, an existing entry is replaced. Without
					// it, an existing entry is left as it is and only a missing one is added.
					if (base.ParamSet.Exists("UPDATE") && paramCollection.Exists(tag))
					{
						paramCollection.Remove(tag);
						paramCollection.Add(tag, InternalData, true);
					}

					if (!paramCollection.Exists(tag))
					{
						paramCollection.Add(tag, InternalData, true);
					}
				}
			}
		}

		/// <summary>
		/// Recursively loads all controls values with its Tag properties set to DataClass
		/// </summary>
		/// <param name="paramCollection">ParamCollection object, DataClass object to load from - specific DataClass object depends on Tag properties</param>
		public void LoadFromParamCollection(Parameters.ParamCollection paramCollection)
		{				
            containerParamCollection = paramCollection;
			
			if (paramCollection == null )
			{
				throw new ArgumentException("paramCollection == null");
			}
			if (this.Tag != null && paramCollection.Exists(this.Tag.ToString()))
			{
				object paramValue = paramCollection[this.Tag.ToString()].Value;
				// The entry may be null or an IDataClass; any other type throws before anything is
				// loaded. A null entry reaches LoadFromDataClass, which ignores it and keeps the
				// earlier InternalData.
				if (paramValue != null && !(paramValue is IDataClass))
				{
					throw new ParamIsOfWrongTypeException(this.Tag.ToString(), typeof(DataClass), paramValue.GetType());
				}

				// ActualityDate is reset to null when the collection has no date, so a date from
				// an earlier load does not carry over.
				if (containerParamCollection.Exists(ACTUALITY_DATE))
					ActualityDate = (DateTime)containerParamCollection[ACTUALITY_DATE].Value;
				else
					ActualityDate = null;

				LoadFromDataClass(paramCollection[this.Tag.ToString()].Value as IDataClass);
			}
		}

		/// <summary>
		/// Saves all frame controls' values to base DataClass object
		/// </summary>
		/// <returns>Base DataClass object</returns>
		protected IDataClass SaveToDataClass()
		{
			// Returns null without saving when no data object has been loaded yet.
			if (this.InternalData != null)
			{
				SaveToDataClass(InternalData);
			}
			return InternalData;
		}

		/// <summary>
		/// Recursively saves all frame controls' values to specified DataClass object
		/// </summary>
		/// <param name="dc">DataClass object to save to</param>
		public virtual void SaveToDataClass(IDataClass dc)
		{
			if (dc == null)
			{
				throw new ArgumentException(string.Format("(DataClass == null) в {0}", this.Name.ToString()));
			}
			// With editing off, the target is left untouched.
			if (!this.AllowEdit)
			{
				return;
			}
			// Assign runs before the control values are written, so those values take precedence
			// over whatever Assign puts into dc for tagged fields.
			if (InternalData != null) dc.Assign(InternalData);
			EnumerateControls(SaveControlToDataClassHandler, dc);
		}

		/// <summary>
		/// Recursively loads all frame controls' values from specified DataClass object
		/// </summary>
		/// <param name="dc">DataClass object to load from</param>
		public virtual void LoadFromDataClass(IDataClass dc)
		{
			// A null source is ignored. Otherwise it becomes InternalData, so a later
			// SaveToDataClass() writes into this same object, and the frame is registered with
			// InteractiveErrorCollection only after its controls are filled.
			if (dc == null) return; 
			InternalData = dc;
			EnumerateControls(LoadControlFromDataClassHandler, dc);
			InteractiveErrorCollection.RegisterFrameData(this);		
		}

		private void SaveControlToDataClassHandler(object sender, Control control, object dataClass)
		{
			IDataClass dc = dataClass as IDataClass;
			string tag = control.Tag as string;
			// Only controls with a non-empty string Tag are written, and the Tag is used verbatim
			// as the field key.
			if ((dc != null) && (!string.IsNullOrEmpty(tag)))
			{
				bool handled;
				OnBeforeGetControlValue(this, control, dc, out handled);
				if (!handled)
				{
					dc[tag] = GetControlValue(control);
				}
			}
		}

		private void LoadControlFromDataClassHandler(object sender, Control control, object dataClass)
		{
			IDataClass dc = dataClass as IDataClass;
			string tag = control.Tag as string;
			bool handled;
			if (dc != null && !string.IsNullOrEmpty(tag))
			{
				OnBeforeSetControlValue(this, control, dc, out handled);
				if (!handled)
					SetControlValue(control, dc[tag]);
			}

			// Runs for every control the enumeration passes, tagged or not: any control with a
			// public instance ActualityDate property receives the date.
			if (containerParamCollection != null && containerParamCollection.Exists(ACTUALITY_DATE))
			{
				DateTime actualityDate = (DateTime)containerParamCollection[ACTUALITY_DATE].Value;				
				Type t = control.GetType();
				PropertyInfo i = t.GetProperty("ActualityDate", BindingFlags.Public | BindingFlags.Instance| BindingFlags.GetProperty);
				if (i != null)
				{
					i.SetValue(control, actualityDate, null);
				}
			}
			
			ControlBase cb = control as ControlBase;
			if (cb != null)
			{
				string constraintTag = cb.ConstraintTag;
				// Without an explicit ConstraintTag, the part of Tag after the last dot is stored:
				// "A.B.Street" gives "Street", and a tag without dots is used whole.
				if (string.IsNullOrEmpty(constraintTag))
				{
					string tagRefval = control.Tag as string;
					if (!string.IsNullOrEmpty(tagRefval))
					{
						int dot = tagRefval.LastIndexOf('.');
						if (dot >= 0)
							tagRefval = tagRefval.Substring(dot + 1);
						cb.ConstraintTag = tagRefval;
					}
				}

                // Each control gets a fresh constraint, which is handed to GetControlData
                // subscribers and then applied; with no subscribers it is applied as constructed.
                string constraintTagVar = cb.ConstraintTag;
                var constraint = new ControlConstraint();
				OnGetControlData(constraintTagVar, constraint);
				SetControlConstraint(cb, constraint);
			}
		}

		/// <summary>
		/// Types are checked in the order IValueSupport, CheckBox, RadioButton. Any other control,
		/// including null, ends in a BaseSystemException naming the control, its Tag and, when
		/// present, its parent.
		/// </summary>
		protected virtual object GetControlValue(Control control)
		{
			IValueSupport vs = control as IValueSupport;
			if (vs != null)
			{
				return vs.Value;
			}
			CheckBox checkBox = control as CheckBox;
			if (checkBox != null) 
			{ 
				return ControlValues.GetCheckBoxValue(checkBox);
			}
			RadioButton radioButton = control as RadioButton;
			if (radioButton != null)
			{
				return ControlValues.GetRadioButtonValue(radioButton);
			}

			if (control == null)
			{
				throw new BaseSystemException(
					string.Format("Неможливо отримати значення контрола NULL")); 
			}

			string controlTag = control.Tag as string;
			if (controlTag == null)
			{
				controlTag = string.Empty;
			}

			if (control.Parent == null)
			{
				throw new BaseSystemException(
					string.Format("Неможливо отримати значення контрола ({0}){1} TAG {2}", 
					control.GetType().Name, control.Name, controlTag));
			}

			throw new BaseSystemException(
					string.Format("Неможливо отримати значення контрола ({0}){1} TAG {4} parent ({2}){3}",
					control.GetType().Name, control.Name, control.Parent.GetType().Name, control.Parent.Name, controlTag));
		}

		/// <summary>
		/// Unlike GetControlValue, an unsupported control is skipped silently instead of throwing.
		/// </summary>
		protected virtual void SetControlValue(Control control, object value)
		{
			IValueSupport vs = control as IValueSupport;
			if (vs != null)
			{
				vs.Value = value;
				return;
			}
			CheckBox checkBox = control as CheckBox;
			if (checkBox != null) 
			{
				ControlValues.SetCheckBoxValue(checkBox, value); 
				return; 
			}
			RadioButton radioButton = control as RadioButton;
			if (radioButton != null)
			{
				ControlValues.SetRadioButtonValue(radioButton, value); 
				return;
			}
		}

	
		/// <summary>
		/// Устанавливает ограничения на типы символов и их количество на контроле
		/// </summary>
		/// <param name="control">контрол</param>
		/// <param name="constraint">ограничения</param>
		protected virtual void SetControlConstraint(Control control, ControlConstraint constraint)
		{
			// Controls that do not implement IConstraintSupport ignore the constraint.
			IConstraintSupport cs = control as IConstraintSupport;
			if (cs != null)
			{
				cs.SetConstraint(constraint);
			}
		}

		/// <summary>
		/// Does nothing in this class; SetFocus calls it with the frame's top-level controls and
		/// wasBreak false, so any search comes from overrides.
		/// </summary>
		protected virtual void SetFocusRec(System.Windows.Forms.Control.ControlCollection controls, string tag, int? uid, bool wasBreak)
		{
		}

		public virtual void SetFocus(string tag, int? uid)
		{
			SetFocusRec(this.Controls, tag, uid, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DoubleBuffered = true;
			this.Name = "FrameData";
			this.Size = new System.Drawing.Size(374, 224);
			this.ResumeLayout(false);
		}

	}

	public class GetControlDataEventArgs : EventArgs
	{
		private string tagValue;
		private ControlConstraint constraint;
		private int subjectRole;

		/// <summary>
		/// Uses -1 for the subject role, the same value OnGetControlData passes when no SubjRole is
		/// found.
		/// </summary>
		public GetControlDataEventArgs(string tagValue, ControlConstraint constraint)
		{
			this.tagValue = tagValue;
			this.constraint = constraint;
			subjectRole = -1;
		}
		public GetControlDataEventArgs(string tagValue, ControlConstraint constraint, int subjectRole)
		{
			this.tagValue = tagValue;
			this.constraint = constraint;
			this.subjectRole = subjectRole;
		}

		public int SubjectRole
		{
			get { return subjectRole; }
		}

		/// <summary>
		/// Tag контрола по которому необходимо вернуть данные
		/// </summary>
		public string TagValue
		{
			get { return tagValue; }
		}

		/// <summary>
		/// Ограничения, которые будут установлены на контроле
		/// </summary>
		public ControlConstraint Constraint
		{
			set { constraint = value; }
			get { return constraint; }
		}

		
	}

	public class ControlValueEventArgs : EventArgs
	{
		private Control control;
		private IDataClass dataClass;
		private bool handled;

		/// <summary>
		/// Handled starts from the value passed in, which FrameData always passes as false.
		/// </summary>
		public ControlValueEventArgs(Control control, IDataClass dataClass, bool handled)
		{
			this.control = control;
			this.dataClass = dataClass;
			this.handled = handled;
		}

		public Control Control
		{
			get { return control; }
		}

		/// <summary>
		/// Класс данных полез в коотоырй пойдет значение контрола
		/// </summary>
		public IDataClass DataClass
		{
			get { return dataClass; }
		}

		public bool Handled
		{
			get { return handled; }
			set { handled = value; }
		}
	}
}
