/*
 * Base user control for frames: it lazily holds a parameter collection, raises WantClose and
 * WantChangeButton carrying a DialogResult for any subscriber, and answers AreYouReady for a given
 * result. ClearControls walks the control tree detaching grid data sources and clearing nested
 * frames, while EnumerateControls walks it in pre-order, handing each reached control to a
 * callback. An optional actuality date, given at construction or set later, calls the overridable
 * ActualityDateChanged hook only when it changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
    public class FrameBase : UserControl
    {
        private Container components = null;
        protected HelpProvider hlpProvFrames;
        private ParamCollection mParamSet = null;

        /// <summary>
        /// Created on first read, so the getter never returns null; assigning null just makes the
        /// next read create a fresh empty collection.
        /// </summary>
        [DefaultValue(null), Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never)]
        public ParamCollection ParamSet
        {
            get
            {
                if (mParamSet == null)
                    mParamSet = new ParamCollection();
                return mParamSet;
            }
            set { mParamSet = value; }
        }


        #region Делегаты и события

        /// <summary>
        /// Declared as plain EventHandler, but the args passed are WantCloseEventArgs, so
        /// subscribers cast e to read Result.
        /// </summary>
        public event EventHandler WantClose;
        protected void OnWantClose(DialogResult aResult)
        {
            if (WantClose != null)
                WantClose(this, new WantCloseEventArgs(aResult));
        }

        /// <summary>
        /// Subscribers cast e to WantChangeButtonEventArgs to get the button's DialogResult and
        /// whether it should be enabled.
        /// </summary>
        public event EventHandler WantChangeButton;
        protected void OnWantChangeButton(DialogResult aResult, bool aEnabled)
        {
            if (WantChangeButton != null)
                WantChangeButton(this, new WantChangeButtonEventArgs(aResult, aEnabled));
        }

        #endregion

        /// <summary>
        /// The default accepts any result; an override can return false to refuse dr.
        /// </summary>
        public virtual bool AreYouReady(DialogResult dr)
        {
            return true;
        }



        private void clearControlCollection(Control.ControlCollection cc)
        {
            // Depth-first: a grid loses its data source, a nested FrameBase runs its own, possibly
            // overridden, ClearControls, and then the children of every control, the nested
            // frame's included, are walked as well.
            foreach (Control c in cc)
            {
                if (c is DataGridView)
                {
                    ((DataGridView)c).DataSource = null;
                }
                else if (c is FrameBase)
                {
                    ((FrameBase)c).ClearControls();
                }
                if (c.Controls.Count > 0)
                {
                    clearControlCollection(c.Controls);
                }
            }
        }
        public virtual void ClearControls()
        {
            clearControlCollection(this.Controls);
        }


        /// <summary>
        /// Вызывает рекурсивную функцию "перечисления" (обработки) контролов, на корневом(this) компоненте и во внутренних
        /// компонентах типа: Panel, GroupBox, ShepeRectCaption, TabelLayoutPanel, TabControl
        /// </summary>
        /// <param name="enumerator">Метод обработки контрола</param>
        /// <param name="context">Контекст</param>
        private void EnumerateControlCollection(Control.ControlCollection controls, OnEnumerateControlHandler enumerator, object context)
        {
            foreach (Control c in controls)
            {
                // Panel is tested first, so Panel subclasses such as TabPage take this branch; a
                // Panel whose Tag is the string "blocked" is skipped together with everything
                // inside it, and the callback never sees it.
                if (c is Panel)
                {
                    if (c.Tag as string != "blocked")
                    {
                        // The container is reported before its children, which makes the walk
                        // pre-order.
                        enumerator(this, c, context);
                        EnumerateControlCollection(((Panel)c).Controls, enumerator, context);
                    }
                }
                else if (c is GroupBox)
                {
                    enumerator(this, c, context);
                    EnumerateControlCollection(((GroupBox)c).Controls, enumerator, context);
                }
                else if (c is ShapeRectCaption)
                {
                    enumerator(this, c, context);
                    EnumerateControlCollection(((ShapeRectCaption)c).Controls, enumerator, context);
                }
                else if (c is TableLayoutPanel)
                {
                    enumerator(this, c, context);
                    EnumerateControlCollection(((TableLayoutPanel)c).Controls, enumerator, context);
                }
                else if (c is TabControl)
                {
                    enumerator(this, c, context);
                    EnumerateControlCollection(((TabControl)c).Controls, enumerator, context);
                }
                else
                {
                    // Any other control, including a nested UserControl or FrameBase, is reported
                    // but not descended into.
                    enumerator(this, c, context);
                }
            }
        }

        public void EnumerateControls(OnEnumerateControlHandler enumerator, object context)
        {
            // The callback gets this frame as sender for every control, however deep.
            EnumerateControlCollection(this.Controls, enumerator, context);
        }


        /// <summary>
        /// Chains with a null date, so ActualityDate starts unset.
        /// </summary>
        public FrameBase()
            : this(null)
        {
        }
        public FrameBase(DateTime? actualityDate)
        {
            InitializeComponent();
            // Set through the field, not the property, so ActualityDateChanged is not called
            // during construction.
            this.actualityDate = actualityDate;
        }

        DateTime? actualityDate;

        /// <summary>
        /// Дата актуализации 
        /// </summary>
        protected DateTime? ActualityDate
        {
            get 
            {
                return actualityDate;
            }
            set 
            {
                // Lifted nullable comparison: null equals null and a date equals only the same
                // date, so the hook fires only on a real change, e.g. from null to a date or from
                // one date to another.
                if (!(actualityDate == value))
                {
                    actualityDate = value;
                    ActualityDateChanged();
                }
            }
        }

        /// <summary>
        /// Этот метод нужно переопределять в производных классах и добавить туда модификации, 
        /// которые нужно сделать при изменении даты актуализации 
        /// </summary>
        protected virtual void ActualityDateChanged()
        {
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        private void InitializeComponent()
        {

            this.hlpProvFrames = new HelpProvider();
            this.SuspendLayout();
            // 
            // hlpProvFrames
            // 
            this.hlpProvFrames.HelpNamespace = "edrClient.chm";
            // 
            // FrameBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "FrameBase";
            this.Size = new System.Drawing.Size(549, 372);
            this.ResumeLayout(false);

        }
        #endregion
    }



    public class WantCloseEventArgs : EventArgs
    {
        private DialogResult mResult;
        public WantCloseEventArgs(DialogResult aResult)
        {
            mResult = aResult;
        }
        public DialogResult Result { get { return mResult; } }

    }

    public class WantChangeButtonEventArgs : EventArgs
    {
        private DialogResult mResult;
        private bool mEnabled;
        public WantChangeButtonEventArgs(DialogResult aResult, bool aEnabled)
        {
            this.mResult = aResult;
            this.mEnabled = aEnabled;
        }
        public DialogResult Result { get { return mResult; } }
        public bool Enabled { get { return mEnabled; } }

    }

    /// <summary>
    /// Handler of EnumerateControls: sender is the root frame, control the reached control.
    /// </summary>
    public delegate void OnEnumerateControlHandler(object sender, Control control, object context);
}
