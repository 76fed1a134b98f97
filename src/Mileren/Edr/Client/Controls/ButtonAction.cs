/*
 * A Windows Forms button bound to a named command from a ListActions list. Setting ZActions and
 * ZAction, in either order, resolves the command through ListActions.Command. AssignFromAction
 * then copies the command's caption, visibility and enabled state onto the button and subscribes
 * to its OnChanged event, so later changes to the command keep the button in step. A click passes
 * ParamSet, when set, to the command and calls Execute. In design mode no command is resolved or
 * subscribed and only the caption is looked up, and Dispose detaches the button from the command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using System.Drawing.Design;

namespace Mileren.Edr.Client.Controls
{
	/// <summary>
	/// Кнопка - Действие
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(ButtonAction), "ButtonAction.ico")]
    public class ButtonAction : Button, IControlAction
    {
        #region Поля
        /// <summary>
        /// Список действий
        /// </summary>
        private ListActions mActions;

        /// <summary>
        /// Действие
        /// </summary>
        private ICommand mCommand;

		/// <summary>
		/// Наименование действия
		/// </summary>
		private string mAction = "";

        /// <summary>
        /// Набор параметров
        /// </summary>
        private ParamCollection mParamSet;

        /// <summary>
        /// Действие, на изменения которого подписана кнопка
        /// </summary>
        private ICommand mSubscribedCommand;

		#endregion Поля
		#region Свойства
		#region public ParamCollection ParamSet ([Browsable(false)],S)

		/// <summary>
		/// Набор параметров окна
		/// </summary>
		[Browsable( false )]
		public Mileren.MELREZA.Common.Parameters.ParamCollection ParamSet
		{
			// In design mode the getter returns null and the setter ignores the value, so a
			// parameter collection is only held at run time.
			get
			{
				// Если режим разработки, то автомат должен настроиться сам за доли секунды
				if (!DesignerDetector.IsComponentInDesignMode(this))
				{
					return mParamSet;
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (DesignerDetector.IsComponentInDesignMode(this))
				{
					return;
				}
				if ( mParamSet == null )
					mParamSet = new Mileren.MELREZA.Common.Parameters.ParamCollection();
				mParamSet = value;
			}
		}

		#endregion public ParamCollection ParamSet Набор параметров окна
		#region Пространство кнопки / действия (ZMozhno)
		#endregion Пространство кнопки / действия (ZMozhno)
		#region public ListActions ZActions

		/// <summary>
		/// Список действий
		/// </summary>
		public ListActions ZActions
		{
			get
			{
				return mActions;
			}
			set
			{
				mActions = value;

				// The command is resolved only when both the list and a non-empty action name are
				// present; ZAction's setter checks the same pair, so binding happens whichever of
				// the two properties is assigned last.
				if ( mActions != null && mAction != null && mAction != null && mAction.Length > 0 )
				{
					if (!DesignerDetector.IsComponentInDesignMode(this))
					{
						// ListActions.Command returns the cached command of that name or creates
						// and caches a new one, so buttons sharing a list and a name share one
						// command object.
						mCommand = mActions.Command(mAction);
					}
                    // This also runs in design mode, where mCommand stays null and Change only
                    // fills in the caption.
                    AssignFromAction();
				}
			}
		}

		#endregion public ListActions ZActions Список действий
		#region public string Action

		/// <summary>
		/// Действие
		/// </summary>
		public string ZAction
		{
			get
			{
				return mAction;
			}
			set
			{
				mAction = value;

				if ( mActions != null && mAction != null && mAction.Length > 0 )
				{
                    if (!DesignerDetector.IsComponentInDesignMode(this))
                    {
                        mCommand = mActions.Command(mAction);
                    }
                    AssignFromAction();
				}
            }
        }
        #endregion
        #endregion Свойства


        #region Обработчики команд


        #region Change (DL)
        /// <summary>
		/// Изменение
		/// </summary>
		void Change( object sender, EventArgs e )
		{
			// Three cases: a bound command is mirrored (caption, Visible, Enabled); at run time
			// with no command the button resets to empty text, visible and enabled; in design mode
			// the caption is looked up by action name so the designer shows it.
			if ( mCommand != null )
			{
				Text = mCommand.Caption;
				Visible = mCommand.Visible;
				Enabled = mCommand.Enabled;
			}
			else if (!DesignerDetector.IsComponentInDesignMode(this))
			{
				Text = "";
				Visible = true;
				Enabled = true;
			}
			else
			{
				if ( mActions != null )
					Text = mActions.GetCaption( mAction );
			}
		}
        #endregion Change

        #region AssignFromAction

        private void Unsubscribe()
        {
            if (mSubscribedCommand != null)
            {
                // A new delegate to the same method compares equal to the one added in
                // AssignFromAction (same target and method), so this removes that handler.
                mSubscribedCommand.OnChanged -= new EventHandler(Change);
                mSubscribedCommand = null;
            }
        }

        private void AssignFromAction()
        {
            // Detaching first means that rebinding to another command, for example after ZAction
            // changes, leaves the old command no longer calling Change on this button.
            Unsubscribe();
            // The current state is applied at once, since OnChanged only reports later changes.
            Change(this, EventArgs.Empty);
            if (mCommand != null && !DesignerDetector.IsComponentInDesignMode(this))
            {
                mCommand.OnChanged += new EventHandler(Change);
                // The subscribed command is remembered separately because mCommand can be replaced
                // before Unsubscribe runs, and the handler must be removed from the command that
                // actually holds it.
                mSubscribedCommand = mCommand;
            }
        }
        #endregion
        #endregion  Обработчики команд

        /// <summary>
        /// Конструктор
        /// </summary> 
        public ButtonAction()
            :base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Without this the command's OnChanged would keep a reference to the button and call
            // Change on it after disposal.
            Unsubscribe();
            base.Dispose(disposing);
        }

        #region Константы

        #region Узлы XML (reserve)
        #endregion

        #region Атрибуты узлов (PR)
        #endregion

        #region Состояния элементов списка (reserve)
        #endregion

        #endregion

        #region Поля
        #endregion

        #region Код, автоматически созданный конструктором компонентов

        private void InitializeComponent()
        {
            this.FlatStyle = FlatStyle.System;
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        }
        #endregion Код, автоматически созданный конструктором компонентов

        #region CheckClick (DL)
        /// <summary>
		/// Контроль щелчка кнопки
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
            // The base call raises Click first, so Click subscribers run before the command
            // executes.
            base.OnClick(e);
            if (mCommand != null)
            {
                if (mParamSet != null)
                {
                    // When ParamSet is null the command keeps whatever parameter set it already
                    // had, which may have been assigned by another button sharing the same
                    // command.
                    mCommand.ParamSet = mParamSet;
                }
                mCommand.Execute();
            }
        }
        #endregion Click
    }
}
