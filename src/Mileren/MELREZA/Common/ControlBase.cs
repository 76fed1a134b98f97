/*
 * A UserControl base that derived controls share. Each instance gets an Id from a fresh GUID's
 * hash, a ParamCollection created on demand, an overridable AllowEdit flag, helpers that raise
 * StateChanged, and a ConstraintTag that raises its own change event. Back-colour assignments
 * swallow exceptions. Parent changes and changes to the parent's back colour both call the
 * AdjustVisuals hook so subclasses can restyle.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Mileren.MELREZA.Common.Parameters;
using System.Drawing;

namespace Mileren.MELREZA.Common
{
	public class ControlBase : UserControl
	{
		#region Members

        /// <summary>
        /// Used by derived controls, such as ComboBoxLabel, as the right padding of their caption
        /// labels.
        /// </summary>
        public const int LabelRightPadding = 3;

        int mId;
        ParamCollection mParamSet;
        IContainer components;

        /// <summary>
        /// Controls start editable; subclasses override AllowEdit to restyle when it changes.
        /// </summary>
        bool allowEdit=true;

        /// <summary>
        /// Визначає яким чином контрол відображатиме модифікований уміст (за для кращого сприйняття)
        /// </summary>
        public virtual bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; }
        }

		#endregion

		#region АD HOC functions

		#region Adjustors

		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged(e);
			AdjustVisuals();
		}
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			AdjustVisuals();
		}

        /// <summary>
        /// An empty hook here; derived controls override it to restyle after their parent or the
        /// parent's back colour changes.
        /// </summary>
        protected virtual void AdjustVisuals()
        {
        }

		/// <summary>
		/// Colour Setter where control color set first time at form startup
		/// </summary>
		public static void SetBackColorSilent(Control ctrl, Color value)
		{
            SetBackColorSilent(ctrl, value, ctrl.BackColor);
		}

        /// <summary>
        /// Setting BackColor can throw, for example when a transparent colour is given to a control
        /// that does not support it; the fallback colour is then assigned instead. The two-argument
        /// overload passes the control's current colour.
        /// </summary>
        public static void SetBackColorSilent(Control ctrl, Color value, Color valueForFail)
        {
            try
            {
                ctrl.BackColor = value;
            }
            catch (Exception)
            {
                ctrl.BackColor = valueForFail;
            }
        }

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				// A rejected colour is ignored, and the previous back colour stays.
				try
				{
					base.BackColor = value;
				}
				catch (Exception)
				{
					;
				}
			}
		}
		#endregion

		#region Custom Events
		public event EventHandler StateChanged;
		protected void FireStateChanged()
		{
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
		}
        /// <summary>
        /// Lets a caller raise StateChanged on behalf of another sender, such as a child control.
        /// </summary>
        protected void FireStateChanged(object sender)
        {
            if (StateChanged != null)
            {
                StateChanged(sender, EventArgs.Empty);
            }
        }
		#endregion

		#endregion

		#region Constructor

        #region Constraint Tag

        string constraintTag;

        public event EventHandler ConstraintTagChanged;

        [Description("string to identify constraint")]
        public string ConstraintTag
        {
            get { return constraintTag;}
            set 
            {
                // Null and empty are treated as equal, so switching between them raises no event.
                if (string.IsNullOrEmpty(constraintTag) && string.IsNullOrEmpty(value))
                    return;
                // The comparison ignores case, so changing "Name" to "NAME" neither stores the
                // value nor fires the event. A null value with a non-empty tag passes this check
                // and clears the tag.
                if (value != null && string.Compare(constraintTag, value, true) == 0)
                    return;

                constraintTag = value;
                if(ConstraintTagChanged!=null)
                    ConstraintTagChanged(this, EventArgs.Empty);
            }
        }

        #endregion

		public ControlBase()
		{
            // The Id is the 32-bit hash of a new GUID, fixed for the control's lifetime.
            mId = Guid.NewGuid().GetHashCode();

            InitializeComponent();

            // mParamSet is always null at this point, so a new collection is created here.
            if (mParamSet == null)
                mParamSet = new ParamCollection();

            // Copied from Tag only as it stands during construction; later Tag changes do not
            // update ConstraintTag.
            constraintTag = Tag as string;
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
		#endregion

        #region Параметри

        /// <summary>
        /// Внутрішній id, котрий визначається при ініціалізації. Може бути корисним в дуже складних
        /// інтерфейсах, для зручності доступу до множини контролів.
        /// </summary>
        /// <remarks>
        /// Доцільність залежить від типу програми та складності інтерфейсу
        /// </remarks>
        public int Id
        {
            get
            {
                return mId;
            }
        }

        /// <summary>
        /// Параметри контрола. Є доступними для обробки вказаних параметрів І атачедконтролів
        /// </summary>
        /// <remarks>
        /// Доцільність залежить від типу програми та вибраної моделі
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ParamCollection ParamSet
        {
            get 
            {
                // The setter accepts null, and the next read then creates an empty collection.
                if (mParamSet == null)
                {
                    mParamSet = new ParamCollection();
                }
                return mParamSet; 
            }
            set 
            { 
                mParamSet = value; 
            }
        }
        #endregion

    }
}
