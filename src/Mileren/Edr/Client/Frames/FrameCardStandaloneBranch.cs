/*
 * Card for a legal subject with an extra tab of standalone branches: the constructor registers the
 * branch frame and orders the tabs, and ApplyToControls keeps the base subject frame read-only.
 */
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public partial class FrameCardStandaloneBranch : FrameCardBaseLSubject
	{
		public FrameCardStandaloneBranch()
		{
			InitializeComponent();

			// проверка на область работы Windows Forms Designer
			if (DesignerDetector.IsComponentInDesignMode(this))
				return;

            AddFrameData(frameBlankStandaloneBranches);
            frameBlankStandaloneBranches.Tag = "BRANCHES";
            // Overrides the designer's "MEMBERS" list tag, so at runtime both tags are "BRANCHES".
            frameBlankStandaloneBranches.ListTag = "BRANCHES";
			FormUtils.ReorderTabs(tabControl, new[] { tabPageLegalSubject, tabPageStandAloneBranches });
		}

		#region Методы

		public override void ApplyToControls()
		{
			base.ApplyToControls();

			// Runs after the base call so these settings are the last ones applied.
			frameBlankLegalSubjectBase.AllowEdit = false;
			frameBlankLegalSubjectBase.VisibleShortName = true;
		}

		#endregion
	}
}
