using System;
using System.Windows.Forms;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// The main window: its menu, and the work-folder task page.
    /// </summary>
    public class MainForm : Form
    {
        private readonly MenuStrip mainMenu = new MenuStrip();

        public MainForm()
        {
            ToolStripMenuItem file = new ToolStripMenuItem("&Файл");
            file.DropDownItems.Add("&Вихід", null, delegate { Close(); });
            mainMenu.Items.Add(file);
            MainMenuStrip = mainMenu;
            Controls.Add(mainMenu);
            Size = new System.Drawing.Size(1000, 650);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
