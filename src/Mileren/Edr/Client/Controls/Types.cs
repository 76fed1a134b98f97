using System;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
	/// <summary>
	/// Тип контрола для выбора
	/// </summary>
	public enum ChoiceKind
	{
		/// <summary>
		/// RadioButton
		/// </summary>
		Simple,

		/// <summary>
		/// CheckBox
		/// </summary>
		CheckBox,

		/// <summary>
		/// RadioButton with sub controls
		/// </summary>
		Extended,
	}

	/// <summary>
	/// Same signature as EventHandler.
	/// </summary>
	public delegate void ChangeContextEventHandler(Object sender, EventArgs e);

}
