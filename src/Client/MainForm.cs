using System;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// The main window: its menu, into which the work-folder task page merges its own, and the
    /// page itself.
    /// </summary>
    public class MainForm : Form
    {
        private readonly MenuStrip mainMenu = new MenuStrip();
        private readonly FrameRegFolders regFolders;

        public MainForm()
        {
            ToolStripMenuItem file = new ToolStripMenuItem("&Файл");
            file.DropDownItems.Add("&Налаштування...", null, delegate { ShowSettings(); });
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("&Вихід", null, delegate { Close(); });
            mainMenu.Items.Add(file);
            MainMenuStrip = mainMenu;

            regFolders = new FrameRegFolders();
            regFolders.Dock = DockStyle.Fill;
            // The task boxes: the user's own data, the registration cards (grouped; the page hides
            // them outside the card installation), the financial statements and the folder actions.
            regFolders.LoadMainActions();
            if (AppConfig.Instance.IfRegCard)
                regFolders.LoadStaticRegActions();
            regFolders.LoadStaticRegFinActions();
            regFolders.LoadStaticDocActions();
            Controls.Add(regFolders);
            Controls.Add(mainMenu);
            regFolders.AttachMenu();

            Text = AppConfig.Instance.AppTitle;
            Size = new System.Drawing.Size(1000, 650);
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// The settings of Client.exe.config: saved on OK, reloaded (so that nothing changed stays)
        /// otherwise; the third button restores the defaults.
        /// </summary>
        private void ShowSettings()
        {
            Dialog3Buttons dialog = new Dialog3Buttons();
            dialog.Text = "Налаштування";
            dialog.Caption = "Налаштування";
            dialog.Description = "Адреса веб-служби, проксі-сервер і сертифікат сервера";
            dialog.SetSomeText("За замовчуванням");
            dialog.SetSomeDialogResult(DialogResult.Ignore);
            dialog.AttachFrame = new FrameSettings(AppConfig.Instance.AppSettings);
            if (dialog.ShowDialog(this) == DialogResult.OK)
                AppConfig.Instance.SaveSettings();
            else
                AppConfig.Instance.LoadSettings();
        }
    }
}
