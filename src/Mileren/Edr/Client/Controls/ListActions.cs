/*
 * A component that caches ICommand objects by name. Command returns the cached command whose Name
 * matches, or builds one with Builder.CreateCommand and caches it, so every ButtonAction using the
 * same list and name shares one instance. GetCaption and Names are passed on to a DataReader
 * opened on Data\Commands.xml with "param0". InitializeComponent creates the reader, the container
 * and the cache, and both constructors call it, while Dispose drops the cache.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.Forms;

namespace Mileren.Edr.Client.Controls
{
    [ToolboxItem(true)]
    public class ListActions : Component
    {
        #region Поля
        DataReader dr;
        /// <summary>
        /// Список команд
        /// </summary>
        private ArrayList mCommands;

        #endregion Поля
        #region Константы
        #endregion Константы
        #region GetCommand(aName) - Конкретная команда (DL)
        /// <summary>
        /// Конкретная команда
        /// </summary>
        /// <param name="aName">Имя</param>
        private ICommand GetCommand(string aName)
        {
            // Returns null for any name once the cache has been released.
            if (mCommands == null) return null;
            foreach (object dataItem in mCommands)
            {
                ICommand cmdItem = dataItem as ICommand;
                // Names are compared with == (ordinal, case-sensitive); entries that are not
                // ICommand are skipped, and the first match wins.
                if (cmdItem != null && cmdItem.Name == aName)
                {
                    return cmdItem;
                }
            }
            return null;
        }
        #endregion GetCommamd(aName) - Конкретная команда

        #region Command(aName) - Команда (DL)

        /// <summary>
        /// Команда
        /// </summary>
        /// <param name="aName">Имя</param>
        public ICommand Command(string aName)
        {
            ICommand command = GetCommand(aName);
            if (command == null)
            {
                command = Mileren.Edr.Client.Builder.CreateCommand(aName);
                // The new command is cached so later calls with the same name return the same
                // object.
                mCommands.Add(command);
            }
            return command;
        }

        #endregion Command(aName) - Команда

        #region GetCaption(aName) - Заголовок команды (DL)
        /// <summary>
        /// Заголовок команды
        /// </summary>
        /// <param name="code">Код элемента выбора</param>
        public string GetCaption(string code)
        {
            // The caption comes from the DataReader, not from a cached command, so it can be
            // looked up without creating one.
            return dr.GetCaption(code);
        }
        #endregion GetCaption(aName) - Заголовок команды
        #region public ArrayList Names

        [Browsable(true)]
        public ArrayList Names
        {
            get
            {

                return dr.GetObjects();
            }
        }
        #endregion Content
        #region Конструкторы (DL)
        /// <summary>
        /// Adding itself to the container lets the designer-generated form dispose this component
        /// together with the form.
        /// </summary>
        public ListActions(IContainer container)
		{
			///
			/// Требуется для поддержки конструктора компонентов Windows.Forms
			///
            if (container != null)
		    	container.Add(this);
        
            InitializeComponent();
        }

        public ListActions()
        {
            InitializeComponent();
        }
        #endregion Конструкторы

        #region Dispose()

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                    components.Dispose();

                // The cache is dropped on both dispose paths, including finalization.
                mCommands = null;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion Dispose

        #region Код, автоматически созданный конструктором компонентов

        private System.ComponentModel.Container components = null;

        #endregion Код, автоматически созданный конструктором компонентов
        #region private void InitializeComponent()
        /// <summary>
        /// All three fields are created here, so any constructor must call this before Command,
        /// GetCaption or Names are used.
        /// </summary>
        private void InitializeComponent()
        {
            this.dr = new Mileren.Edr.Client.Controls.DataReader("Data\\Commands.xml", "param0");
            this.components = new System.ComponentModel.Container();
            this.mCommands = new System.Collections.ArrayList();
        }
        #endregion

    }
}
