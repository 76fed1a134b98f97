/*
 * Edits a certificate file path shown in a read-only text box, with one button that picks a .cer
 * file from disk and another that downloads a file into that path. The download URL comes from the
 * NeedUpdateURL callback. lastValue holds the path from before the last browse or clear, and
 * Ctrl+Z puts it back. The refresh button's tooltip depends on whether the callback currently
 * returns a URL, and it is rebuilt each time the path box gets focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

using Mileren.MELREZA.Common;

using Mileren.Edr.Client;

namespace Mileren.Edr.Client.Controls
{
    public partial class EditCertificate : UserControl
    {
        /// <summary>
        /// Only one step is kept: Ctrl+Z restores this value without changing it, so pressing it
        /// again shows the same path.
        /// </summary>
        private string lastValue = string.Empty;

        public delegate string NeedUpdateURLEventHandler();
        public NeedUpdateURLEventHandler NeedUpdateURL;

        public EditCertificate() {
            InitializeComponent();

            ButtonLoad.Image = ResourceFactory.Instance.GetImage("REG_FOLDER");
            ButtonRefresh.Image = ResourceFactory.Instance.GetImage("EXECUTE");

            InitToolTips();
        }

        private bool ButtonRefreshEnabled {
            // Calls the callback each time it is read, so the result follows the current URL
            // rather than a stored one.
            get { return NeedUpdateURL != null && !string.IsNullOrEmpty(NeedUpdateURL()); }
        }


        private const string btnLoadToolTip = "Обрати файл на жорсткому диску";
        private const string btnRefreshToolTip = "Завантажити файл з сервера";
        private const string btnRefreshErrorToolTip = "Завантажити файл з сервера (не вказано посилання)";

        private void InitToolTips() {
            toolTip.RemoveAll();
            toolTip.SetToolTip(ButtonLoad, btnLoadToolTip);
            toolTip.SetToolTip(ButtonRefresh, ButtonRefreshEnabled ? btnRefreshToolTip : btnRefreshErrorToolTip);
        }

        private void ButtonLoad_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Відкрити файл сертифікату";
            openFileDialog.Filter = "Certificates (*.cer)|*.cer";
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = true;

            // Cancelling the dialog leaves both the path and lastValue as they were.
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                lastValue = FilePath.Text;
                FilePath.Text = openFileDialog.FileName;
            }
        }

        private void ButtonRefresh_Click(object sender, EventArgs e) {
            // Requires both a callback and a non-empty path, and the download replaces the file at
            // that path. Only a WebException caused by UnauthorizedAccessException becomes a
            // message; any other error propagates to the caller.
            if (NeedUpdateURL != null && !string.IsNullOrEmpty(FilePath.Text)) {
                string URL = NeedUpdateURL();
                WebClient client = new WebClient();
                if (!string.IsNullOrEmpty(URL)) {
                    MessageOk msg;
                    try {
                        // скачивание файла
                        client.DownloadFile(URL, FilePath.Text);
                        // информирование пользователя
                        msg = new MessageOk("Сертифікат успішно оновлено", "Оновлення сертифікату");
                    } catch (WebException ex) {
                        if (ex.InnerException != null && ex.InnerException is UnauthorizedAccessException) {
                            msg = new MessageOk(string.Format("Немає прав доступу до вказаного сертифікату сервера:\n'{0}'", FilePath.Text), "Оновлення сертифікату");
                        } else {
                            throw;
                        }
                    }
                    msg.ShowDialog(this.FindForm());
                }
            }
        }

        private void FilePath_KeyDown(object sender, KeyEventArgs e) {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Z) {
                FilePath.Text = lastValue;
            }
            // очистка содержимого
            if (e.KeyData == Keys.Back || e.KeyData == Keys.Delete) {
                lastValue = FilePath.Text;
                FilePath.Text = string.Empty;
            }
        }

        private void FilePath_Enter(object sender, EventArgs e) {
            InitToolTips();
        }

    }
}
