/*
 * Lists subjects in the Predecessor role and opens them for editing in the frame that Builder
 * creates under the name PREDECESSOR. InitializeComponent sets no allowed actions and turns
 * AllowEdit off, so the list starts with nothing to add, edit or remove.
 */
namespace Mileren.Edr.Client.Controls
{
	/// <summary>
	/// Список юридических лиц, которые ликвидированы путем полного присоединения или реорганизации в форме присоединения. 
	/// </summary>
	public class PredecessorsList : ListSubjects
	{
		private System.ComponentModel.IContainer components;

		#region Создание

		public PredecessorsList()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Создать фрейм для добавления/редактирования.
        /// </summary>
        /// <returns>Фрейм для редактирования предшественников.</returns>
		protected override Mileren.MELREZA.Common.FrameBase getEditingFrame()
		{
            return (Mileren.MELREZA.Common.FrameBase)Builder.CreateFrame("PREDECESSOR");
		}

		#endregion

		#region Реализация абстрактных свойств и методов

		protected override SubjectRole subjectRole
		{
			get { return SubjectRole.Predecessor; }
		}

		#endregion

		#region Инициализайия контрола

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Layout is suspended around the property changes and resumed without forcing an immediate
		/// layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.AllowedActions = AllowedActions.None;
            this.AllowEdit = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "PredecessorsList";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
