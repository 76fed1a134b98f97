/*
 * Supplies input constraints to the controls of the container's data frames and exposes an
 * operation-type value kept in the parameter set. ApplyToControls attaches FireApplyToControl to
 * each listed frame's GetControlData event and then runs the base logic. The handler fetches a
 * Constraint from the data adapter and copies it onto the event's ControlConstraint.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Frames
{
    public class FrameEdrContainer : FrameContainer
    {
        private IContainer components;

        public FrameEdrContainer()
            : base()
        {
            InitializeComponent();
        }

        #region props

        #region op_type

        public virtual double OperationType
        {
            get
            {
                // With no parameter set or no op_type entry, the value reads as 0.
                if (ParamSet == null || !ParamSet.Exists("op_type"))
                    return 0d;

                // The stored value is parsed from its string form, so a non-numeric entry throws
                // here.
                return double.Parse(ParamSet["op_type"].Value.ToString());
            }
            set { ParamSet.Add(new Param("op_type", value), true); }
        }

        #endregion op_type


        #endregion

        #region Overrides

        #region ApplyToControls
        /// <summary>
        /// A null constraint clears all four fields, so limits from an earlier lookup do not stay
        /// on the control.
        /// </summary>
        private void contrToControlConstr(Constraint con, ControlConstraint cc)
        {
            if (con != null)
            {
                cc.AllowedChars = con.Content;
                cc.MaxLength = con.MaxLength;
                cc.MinLength = con.MinLength;
                cc.TranslateToUppercase = con.TranslateToUppercase;
            }
            else
            {
                cc.AllowedChars = null;
                cc.MaxLength = null;
                cc.MinLength = null;
                cc.TranslateToUppercase = null;
            }
        }

        private void FireApplyToControl(object sender, GetControlDataEventArgs e)
        {
            Constraint c;
            // A positive subject role selects the role-specific lookup; zero or negative looks up
            // by tag alone.
            if (e.SubjectRole > 0)
                c = DataAdapter.GetConstraint(e.TagValue, e.SubjectRole);
            else
                c = DataAdapter.GetConstraint(e.TagValue);
            contrToControlConstr(c, e.Constraint);
        }

        public override void ApplyToControls()
        {
            IEnumerator frames = ListFrames.GetEnumerator();
            frames.Reset();
            while (frames.MoveNext())
            {
                FrameData fd = frames.Current as FrameData;
                // Handlers are attached before the base call runs.
                fd.GetControlData += FireApplyToControl;
            }
            base.ApplyToControls();
        }
        #endregion ApplyToControls

        #endregion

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
            components = new Container();
        }
    }
}
