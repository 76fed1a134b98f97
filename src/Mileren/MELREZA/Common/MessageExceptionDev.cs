/*
 * Shows the full details of one exception for diagnosis: its message, its stack trace, the
 * messages of its whole inner exception chain, and a property grid. Only ShowExceptionDev creates
 * the form. It sets Exception, whose setter fills the controls through UpdateDialog, and then
 * opens the form modally; Load fills the controls once more. Escape or the cancel link closes the
 * form.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
  public partial class MessageExceptionDev : MessageBase
  {
    System.Exception exception;

    System.Exception Exception
    {
      get { return exception; }
      [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
      set
      {
        exception = value;
        UpdateDialog();
      }
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
    private void UpdateDialog()
    {

      if (exception != null)
      {
        this.Text = "Exception:" + exception.Source;
        tbExceptionMessage.Lines = exception.Message.Split('\r','\n');
        // StackTrace is null for an exception that was never thrown; an empty trace is shown then.
        tbExceptionStack.Lines = (exception.StackTrace ?? string.Empty).Split('\r','\n');

        StringBuilder StrBuild = new StringBuilder();
        // Walks from the exception through each InnerException, so the outermost message comes
        // first and each message follows a blank line.
        for (Exception InnEx = exception; InnEx != null; InnEx = InnEx.InnerException)
        {
          StrBuild.AppendLine();
          StrBuild.AppendLine(InnEx.Message);
        }
        tbInnerException.Lines = StrBuild.ToString().Split('\r','\n');

        lblExceptionType.Text = "Type: " + exception.GetType().ToString();
        // Convert.ToString gives an empty string when TargetSite is null.
        lblTargetSite.Text = "TargetSite: " + Convert.ToString(exception.TargetSite);
        pgExceptionProperties.SelectedObject = exception;
      }
    }

    /// <summary>
    /// Private so that the form is made only through ShowExceptionDev.
    /// </summary>
    private MessageExceptionDev()
    {
      InitializeComponent();
    }

    private void ExceptionMessageForm_Load(object sender, System.EventArgs e)
    {
      UpdateDialog();
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Close();
    }

    private void ExceptionMessageForm_KeyPress(object sender, KeyPressEventArgs e)
    {
      // есл нажали ESC
      if (e.KeyChar == (char)27)
      {
        Close();
      }
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
    public static void ShowExceptionDev(System.Exception exception)
    {
      MessageExceptionDev exceptionDevForm = new MessageExceptionDev();
      exceptionDevForm.Exception = exception;
      exceptionDevForm.ShowDialog();
    }

  }
}
