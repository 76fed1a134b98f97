using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Список подписантов.
    /// </summary>
    public class SignerList : ListSubjects
    {
		#region Создание

		/// <summary>
		/// List of signer members; editing uses the "FrameSigner" frame and the Signer role.
		/// </summary>
		public SignerList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Создать фрейм для добавления/редактирования.
        /// </summary>
        /// <returns>Фрейм для редактирования подписантов.</returns>
		protected override Mileren.MELREZA.Common.FrameBase getEditingFrame()
		{
			// Frame for adding and editing a signer, created through the builder.
			return (Mileren.MELREZA.Common.FrameBase)Builder.CreateFrame("FrameSigner");
		}
		#endregion

		#region Реализация абстрактных свойств и методов

		/// <summary>
		/// Only members with the Signer role are shown and added.
		/// </summary>
		protected override SubjectRole subjectRole
		{
			get { return SubjectRole.SIGNER; }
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
		#region Instagator's generated methods

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}
}
