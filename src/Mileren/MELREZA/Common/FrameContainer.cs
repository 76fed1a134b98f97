/*
 * Base form container that keeps a list of FrameData items and moves values between them and the
 * inherited ParamSet. It turns dialog results into DataEvent notifications, and the handlers of
 * those notifications decide whether the form may close. LoadData raises Load and then fills the
 * frames from ParamSet, and ApplyToParameters writes the frames back. When ParamSet holds
 * VIEW_ONLY set to true, loading also makes every frame and every nested user control read-only.
 */
using System;
using Mileren.MELREZA.Common;
using System.Collections.Generic;
using System.Collections;

namespace Mileren.MELREZA.Common
{
	public class FrameContainer : FrameBase
	{
        private List<FrameData> mListFrames;
        /// <summary>
        /// When false, Cancel asks the user to confirm before the Cancel event is raised.
        /// </summary>
        private bool mEasyClose = true;
		public FrameContainer()
		{
			// create a new instance of FrameDataList

			mListFrames = new List<FrameData>();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#region Privates: Components

		private void InitializeComponent()
		{
            this.hlpProvFrameContainer = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // hlpProvFrameContainer
            // 
            this.hlpProvFrameContainer.HelpNamespace = "edrClient.chm";
            // 
            // FrameContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameContainer";
            this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Public: Events
        [method: System.Runtime.CompilerServices.MethodImpl(
                    System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public event System.EventHandler<DataEventArgs> DataEvent;
		/// <summary>
		/// WantClose starts as true, and a subscriber may set it to false to keep the form open.
		/// With no subscriber the answer is true. All subscribers share one args object, so the
		/// last one to write WantClose decides.
		/// </summary>
		protected bool OnDataEvent(DataEventKind evt)
		{
			bool result = true;
            if (DataEvent != null)
            {
                DataEventArgs sendArgs = new DataEventArgs(evt, result);
                DataEvent(this, sendArgs);
                result = sendArgs.WantClose;
            }
			return result;
		}
		#endregion

        #region Public: Methods
        public bool LoadData()
        {
            // The Load answer is returned, but the controls are filled from ParamSet whatever the
            // handlers answered.
            bool result = OnDataEvent(DataEventKind.Load);
            ApplyToControls();
            return result;
        }
        /// <summary>
        /// The return value tells whether the form may close. OK saves, Cancel cancels, Yes accepts
        /// and No rejects. Any result not listed goes to the base class.
        /// </summary>
        public override bool AreYouReady(System.Windows.Forms.DialogResult dr)
        {
            switch (dr)
            {
                case System.Windows.Forms.DialogResult.OK:
                    return OnDataEvent(DataEventKind.Save);
                case System.Windows.Forms.DialogResult.Cancel:
                    // With EasyClose off, any answer but Yes skips the Cancel event and keeps the
                    // form open.
                    if (! mEasyClose)
                    {
                        System.Windows.Forms.DialogResult answer = Question.Show("Ви впевнені, що бажаєте закрити форму?");
                        return (answer == System.Windows.Forms.DialogResult.Yes) ? OnDataEvent(DataEventKind.Cancel) : false;
                    }
                    else
                    {
                        return OnDataEvent(DataEventKind.Cancel);
                    }
                case System.Windows.Forms.DialogResult.Yes:
                    return OnDataEvent(DataEventKind.Accept);
                case System.Windows.Forms.DialogResult.No:
                    return OnDataEvent(DataEventKind.Reject);
                case System.Windows.Forms.DialogResult.Ignore:
                    // Ignore and Retry raise Check and LPPrn but return false whatever the
                    // handlers set, so the form stays open.
                    OnDataEvent(DataEventKind.Check);
                    return false;
                case System.Windows.Forms.DialogResult.Retry:
                    OnDataEvent(DataEventKind.LPPrn);
                    return false;
                default:
                    return base.AreYouReady(dr);
            }
		}
        #endregion

        #region Public: Properties
        public bool EasyClose
        {
            get { return mEasyClose; }
            set { mEasyClose = value; }
        }
        #endregion
        #region Protected: Methods

        // AddFrameData adds a frame data item to this control's collection.
        protected void AddFrameData(FrameData frame)
		{
			// add an item to our private collection
            mListFrames.Add(frame);
		}

        protected System.Collections.Generic.ICollection<FrameData> ListFrames
        {
            get { return mListFrames; }
        }

        protected System.Windows.Forms.HelpProvider HlpProvFrameContainer
        {
            get { return hlpProvFrameContainer; }
        }
        #endregion
        #region Protected: Methods
        // ApplyToControls walks through our collection of data items and gets data from each one
		// and distributes they collected value to their linked controls on our form.
		//
		// Call it in the form's OnLoad event.
		public virtual void ApplyToControls()
		{
            IEnumerator enumFrames = mListFrames.GetEnumerator();
            enumFrames.Reset();
            bool enabled = true;
            // VIEW_ONLY is optional. When it is present its value must be a bool, because the
            // unboxing cast throws for any other type.
            if (ParamSet.Exists("VIEW_ONLY"))
                enabled = !(bool)ParamSet["VIEW_ONLY"].Value;
            while (enumFrames.MoveNext())
            {
                FrameData frame = enumFrames.Current as FrameData;
                frame.LoadFromParamCollection(ParamSet);
                // Editing is turned off only after each frame has loaded, and nothing here turns
                // it back on.
                if (!enabled)
                    ConversionUtils.SetAllowEditProp(frame, enabled);
            }
            if (!enabled)
                SetAllowEditToControls(this, enabled);
		}

		// ApplyToParameters walks through our collection of data items and puts data from each one
		// to a coresponding item in the form's parameter collection.
		//
		// Call it in the form's OnSave event.
		public virtual void ApplyToParameters()
		{
            for (int i = 0; i < mListFrames.Count; i++)
            {
                // Frames write back in the order they were added.
                mListFrames[i].SaveToParamCollection(ParamSet);
            }
		}
        protected void SetAllowEditToControls(
            System.Windows.Forms.Control ctlContainer,
            bool value)
        {
            if (ctlContainer == null)
                throw new ArgumentException("ctlContainer == null");
            foreach (System.Windows.Forms.Control c in ctlContainer.Controls)
            {
                // A UserControl gets the setting as a whole and is not descended into. Any other
                // control is searched recursively, so user controls inside panels or group boxes
                // are still reached.
                if (c is System.Windows.Forms.UserControl)
                    ConversionUtils.SetAllowEditProp(c, value);
                else
                    SetAllowEditToControls(c, value);
            }
        }
        #endregion

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.HelpProvider hlpProvFrameContainer;

    }

    public class DataEventArgs : EventArgs
    {
        private DataEventKind eventKind;
        private bool wantClose;
        public DataEventArgs(DataEventKind eventKind,
            bool wantClose)
        {
            this.eventKind = eventKind;
            this.wantClose = wantClose;
        }
        public DataEventKind EventKind
        {
            get { return eventKind; }
        }
        public bool WantClose
        {
            get { return wantClose; }
            // The setter lets DataEvent handlers send their close decision back through the same
            // args object.
            set { wantClose = value; }
        }
    }
}
