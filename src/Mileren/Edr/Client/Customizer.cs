
/*
 * Maps a command name to a fixed set of look-and-feel changes on a dialog. ApplyStyle picks one
 * private style method per command. Each method sets the window border, the maximize state, the
 * left panel and the button captions and dialog results. Button changes sit behind type checks, so
 * one method can serve DialogOkCancel, Dialog3Buttons or Dialog4Buttons forms and only touches the
 * buttons that form type has. None of the methods keep state between calls.
 */
using Mileren.Edr.Client.Forms;

using System.Windows.Forms;

namespace Mileren.Edr.Client
{
    public static class Customizer
    {
        #region Style

        /// <summary>
        /// Command names that ApplyStyle's switch matches by exact, case-sensitive string
        /// comparison. COMMAND_ERROR_CORRECTION has no case there, so passing it leaves the form
        /// unchanged.
        /// </summary>
        public static class Style
        {
            internal const string CREATE_DOCS = "CREATE_DOCS";
            internal const string SHOW_DOCUMENTS = "SHOW_DOCUMENTS";
            internal const string FILL_CARD = "FILL_CARD";
            internal const string SHOW_CARD = "SHOW_CARD";

            internal const string CREATE_DOCS_NATURALSUBJECT =      "CREATE_DOCS_NATURALSUBJECT";
            internal const string CREATE_DOCS_LEGALSUBJECT = "CREATE_DOCS_LEGALSUBJECT";

            internal const string COMMAND_ERROR_CORRECTION = "CommandErrorCorrection";
            internal const string COMMAND_SHOW_SUBJECT = "CommandShowSubjectView";
            internal const string REG_FOLDER_VIEW = "REG_FOLDER_VIEW";

            internal const string PRINT = "PRINT";
            internal const string PRINT_CARD = "PRINT_CARD";
        }

        /// <summary>
        /// Restyles the given dialog in place according to commandName, and does nothing for a null
        /// form.
        /// </summary>
        public static void ApplyStyle(DialogBase form, string commandName)
        {
            if (form == null)
                return;

            // Several names share one style, for example CREATE_DOCS_LEGALSUBJECT and CREATE_DOCS
            // both reach StyleNewDocs. A null or unlisted name falls to default and returns with
            // the form untouched.
            switch (commandName)
            {
                case Style.CREATE_DOCS:
                case Style.CREATE_DOCS_LEGALSUBJECT:
                case Style.CREATE_DOCS_NATURALSUBJECT:

                    StyleNewDocs(form);

                    break;

                case Style.SHOW_DOCUMENTS:

                    StyleShowDocs(form);

                    break;

                case Style.FILL_CARD:

                    StyleFillCard(form);

                    break;

                case Style.SHOW_CARD:

                    StyleShowCard(form);

                    break;

                case Style.REG_FOLDER_VIEW:
                case Style.COMMAND_SHOW_SUBJECT:

                    StyleNoGutter(form);

                    break;

                case Style.PRINT:
                case Style.PRINT_CARD:

                    StyleShowReport(form);
                    break;

                default:

                    return;
            }
        }

        #endregion

        /// <summary>
        /// Hides the left panel, makes the border resizable and reduces an OK/Cancel dialog to a
        /// single button.
        /// </summary>
        static void StyleNoGutter(DialogBase form)
        {
            form.VisibleLeftPanel = false;
            form.FormBorderStyle = FormBorderStyle.Sizable;

            if (form is DialogOkCancel) 
            {
                ((DialogOkCancel)form).OnlyOneButton = true;
            }
        }

        /// <summary>
        /// Keeps both buttons and turns OK into a "print last page" button whose dialog result is
        /// Retry.
        /// </summary>
        static void StyleShowCard(DialogBase form)
        {
            if (form is DialogOkCancel)
            {
                DialogOkCancel f = ((DialogOkCancel)form);

                f.OnlyOneButton = false;
                f.SetOkDialogResult(DialogResult.Retry);
                f.SetOkText("Друк останньої сторінки");
            }

            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.VisibleLeftPanel = false;
        }

        /// <summary>
        /// OK becomes "Accept" with result Yes, and a three-button form's extra button becomes
        /// "Reject" with result No. The two type checks are independent, so a form that matches
        /// both types gets both changes. The window opens at normal size with maximizing disabled.
        /// </summary>
        static void StyleNewDocs(DialogBase form)
        {
            if (form is DialogOkCancel)
            {
                DialogOkCancel f = ((DialogOkCancel)form);

                f.SetOkText("Прийняти");
                f.SetOkDialogResult(DialogResult.Yes);
            }

            if (form is Dialog3Buttons)
            {
                Dialog3Buttons f = ((Dialog3Buttons)form);

                f.SetSomeText("Відмовити");
                f.SetSomeDialogResult(DialogResult.No);
            }

            form.BeautyStyle = false;
            form.VisibleLeftPanel = false;

            form.MaximizeBox = false;
            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Opens maximized. An OK/Cancel dialog normally shows one button, but when its Tag is
        /// "ADD_REJECT_BUTTON" it shows two and the OK button becomes "Reject" returning No.
        /// </summary>
        static void StyleShowDocs(DialogBase form)
        {
            if (form is DialogOkCancel)
            {
                DialogOkCancel f = ((DialogOkCancel)form);

                // The null check comes first, so a form with no Tag takes the single-button
                // branch.
                if (f.Tag != null && ((string)f.Tag) == "ADD_REJECT_BUTTON")
                {
                    f.OnlyOneButton = false;
                    f.SetOkText("Відмовити");
                    f.SetOkDialogResult(DialogResult.No);
                }
                else
                {
                    f.OnlyOneButton = true;
                }
            }

            form.BeautyStyle = false;
            form.VisibleLeftPanel = false;

            form.MaximizeBox = true;
            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Labels both OK and the third button "Accept" and makes the third button the default one.
        /// A four-button form also gets "Reject" on its extra button. Dialog results are left
        /// unchanged here.
        /// </summary>
        static void StyleFillCard(DialogBase form)
        {
            if (form is DialogOkCancel)
            {
                DialogOkCancel f = ((DialogOkCancel)form);

                f.SetOkText("Прийняти");
            }

            if (form is Dialog3Buttons)
            {
                Dialog3Buttons f = ((Dialog3Buttons)form);

                f.SetSomeText("Прийняти");
                f.SetSomeButtonDefault();
            }

            if (form is Dialog4Buttons)
            {
                Dialog4Buttons f = ((Dialog4Buttons)form);

                f.SetSome2Text("Відмовити");
            }

            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.VisibleLeftPanel = false;
        }

        /// <summary>
        /// Applies StyleNewDocs, then sets a normal, non-maximizable window, which matches what
        /// StyleNewDocs already leaves.
        /// </summary>
        static void StyleNewReport(DialogBase form)
        {
            StyleNewDocs(form);
            form.WindowState = FormWindowState.Normal;
            form.MaximizeBox = false;
        }

        /// <summary>
        /// A single-button variant of StyleShowDocs with no Tag check, shown in a normal window
        /// instead of maximized.
        /// </summary>
        static void StyleShowDocReport(DialogBase form)
        {
            if (form is DialogOkCancel)
            {
                DialogOkCancel f = ((DialogOkCancel)form);

                f.OnlyOneButton = true;
            }

            form.BeautyStyle = false;
            form.VisibleLeftPanel = false;
            
            form.MaximizeBox = false;
            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Maximizes the window and removes the buttons: a three-button form hides its OK button
        /// and an OK/Cancel form hides the whole button panel.
        /// </summary>
        static void StyleShowReport(DialogBase form)
        {
            form.MaximizeBox = true;
            form.WindowState = FormWindowState.Maximized;
            form.BeautyStyle = false;
            form.VisibleLeftPanel = false;
    
            if (form is Dialog3Buttons)
            {
                Dialog3Buttons f = ((Dialog3Buttons)form);
                f.btnOK.Visible = false;
            }

            if (form is DialogOkCancel)
            {
                DialogOkCancel f = ((DialogOkCancel)form);
                f.PanelBtnHide();
            }
        }

        /// <summary>
        /// Uses the same Tag rule as StyleShowDocs, but opens a normal-size window that cannot be
        /// maximized.
        /// </summary>
        static void StyleDenyReport(DialogBase form)
        {
            if (form is DialogOkCancel)
            {
                DialogOkCancel f = ((DialogOkCancel)form);

                if (f.Tag != null && ((string)f.Tag) == "ADD_REJECT_BUTTON")
                {
                    f.OnlyOneButton = false;
                    f.SetOkText("Відмовити");
                    f.SetOkDialogResult(DialogResult.No);
                }
                else
                {
                    f.OnlyOneButton = true;
                }
            }

            form.BeautyStyle = false;
            form.VisibleLeftPanel = false;

            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.MaximizeBox = false;
            form.WindowState = FormWindowState.Normal;
        }
    }
}
