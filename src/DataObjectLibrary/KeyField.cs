/*
 * A base for a pair of controls, one showing a parameter's name and one its value, placed into two
 * parent containers. The constructor stores the ParamObj, has the subclass build both controls in
 * CreateKeyAndValue, then docks each control at the top of its parent. Dispose detaches and
 * disposes both controls.
 */
namespace DataObjectLibrary
{
	using System.Drawing;
	using System;
	using System.Windows.Forms;

	public abstract class KeyField : IDisposable
	{
		protected Control ctrlName;
		protected Control ctrlValue;

		protected ParamObj paramObj;

		/// <summary>
		/// Предоставляет возможность создать пару контролов специализированных на определенный тип
		/// Конечный тип результа для ctrlName - Как и не прям специализированные классы
		/// для ctrlValue - такой же, но без чекера
		/// </summary>

		protected abstract void CreateKeyAndValue();

		public KeyField(Control KeyParent, Control ValueParent, ParamObj pObj)
		{
			ctrlName  = null;
			ctrlValue = null;

			paramObj  = pObj;

			// CreateKeyAndValue runs from the base constructor before the subclass constructor
			// body. It can use paramObj, but not fields that the subclass sets itself.
			CreateKeyAndValue();
			AssignControls(KeyParent, ValueParent);
		}

		private void AssignControls(Control KeyParent, Control ValueParent)
		{
			if(ctrlName == null || ctrlValue == null)
				throw new Exception("Ошибка инициализации, в данном обьекте обязательно должна быть пара контролов");

			ctrlName.Dock = DockStyle.Top;
			ctrlName.Font = ValueParent.Font;
            if(paramObj is IValidator && ((IValidator)paramObj).Required)
				ctrlName.Font = new Font(KeyParent.Font, FontStyle.Bold);

			ctrlValue.Dock = DockStyle.Top;
			ctrlValue.Font = ValueParent.Font;

			KeyParent.Controls.Add(ctrlName);
			// Index 0 is docked last, so each new pair lands below the earlier ones and pairs
			// appear in creation order.
			KeyParent.Controls.SetChildIndex(ctrlName, 0);

			ValueParent.Controls.Add(ctrlValue);
			ValueParent.Controls.SetChildIndex(ctrlValue, 0);
		}

		#region IDisposable member
		public void Dispose()
		{
			ctrlName.Parent = null;
			ctrlValue.Parent = null;

			ctrlName.Dispose();
			ctrlValue.Dispose();
		}
		#endregion

		public int Bottom
		{
			get 
			{ 
				// Returns the lower edge of whichever control reaches further down.
				if(ctrlValue.Bottom > ctrlName.Bottom)
					return ctrlValue.Bottom;
				else
					return ctrlName.Bottom;
			}
		}

		public ParamObj ParamObj
		{
			get { return paramObj; }			
		}
	}
}
