/*
 * Shows an unexpected exception to the user as a modal dialog built on MessageBase. ShowException
 * first checks the message for an Oracle user error. Such an error is cut out of the message,
 * split into text and header, and shown in a MessageOk. Any other exception opens this form, whose
 * constructor sorts it with GetExeptionType and fills the labels for that kind. A static
 * HelpTopicStrategy, shared by every call, supplies the help file and topic that SetHelpContext
 * puts on the help link. The card link opens MessageExceptionDev with the same exception to show
 * its full details.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Mileren.MELREZA.Common
{
  public partial class MessageExceptionBase : MessageBase
  {
    /// <summary>
    /// Every Oracle error text carries this prefix; GetOracleErrorType uses it to tell Oracle
    /// errors from other exceptions.
    /// </summary>
    const string cOraPrefix = "ORA-";
    /// <summary>
    /// Marker that GetOracleErrorType looks for and after which GetOracleUserException takes the
    /// message text.
    /// </summary>
    const string cOraUserError = "ORA-2000";
    
    /// <summary>
    /// Layout choice for the dialog; each case in the constructors sets different label and text
    /// box content.
    /// </summary>
    public enum ExceptionType { etNone, etLogon, etCOMException, etUser, etUpdateRequested, etCheckSettings, etServiceConnection }
    internal enum OracleExceptionType { oeNone, oeUnknown, oeUser }

    /// <summary>
    /// Shared by every dialog and every ShowException call; while it is null, ShowException sets no
    /// help context and the help link stays hidden.
    /// </summary>
    static IHelpTopicStrategy helpTopicStrategy;
    
    ExceptionType localExceptionType;
    /// <summary>
    /// Kept so the card link can pass the same exception to MessageExceptionDev.
    /// </summary>
    Exception localException;

    public MessageExceptionBase()
    {
      InitializeComponent();
      // Mono's LinkLabel clips its text once more by the left padding, which hides the first
      // letters; there the padding (the room of the link's image) is taken into the bounds.
      if (Type.GetType("Mono.Runtime") != null)
        foreach (LinkLabel link in new LinkLabel[] { hlContextHelp, llSendMail, llShowMessage })
        {
          // With Left 16, padding 30 and width 208, the link moves to 46 and narrows to 178, so
          // the text stays in place once the padding is dropped on the next line.
          link.SetBounds(link.Left + link.Padding.Left, link.Top, link.Width - link.Padding.Left, link.Height);
          link.Padding = new Padding(0, link.Padding.Top, link.Padding.Right, link.Padding.Bottom);
        }
    }

    /// <summary>
    /// Picks the layout from the exception kind; lblMessageTitle, and for logon errors also
    /// lblMessageBody, keep the designer texts.
    /// </summary>
    public MessageExceptionBase(Exception exception) : this()
    {
      localException = exception;
      localExceptionType = GetExeptionType(exception);
      
      switch (localExceptionType)
      {
        case ExceptionType.etLogon:
          // String.Format places arguments by index, so {1}, the newline, puts the header line
          // before the message in {0}.
          tbMessageBody.Text = String.Format("Помилка підключення.{1}{0}", localException.Message, Environment.NewLine);
          break;
        case ExceptionType.etCOMException:
        case ExceptionType.etUser:
          lblMessageBody.Text = "Рекомендуємо Вам за можливістю перестартувати АРМ, а якщо повідомлення\nбуде повторюватись - звернутись до системного адміністратора\nабо служби підтримки. Просимо вибачення за тимчасові незручності.";
          tbMessageBody.Text = String.Format("{0}", localException.Message);
          break;
        case ExceptionType.etCheckSettings:
        case ExceptionType.etServiceConnection:
            // The explanation label is emptied so that only the message in the text box is shown.
            lblMessageBody.Text = ""; 
            tbMessageBody.Text = String.Format("{0}", localException.Message);
            break;
        case ExceptionType.etUpdateRequested:
          break;
      }

    }

    /// <summary>
    /// Shows a caller-given body instead of the exception message; only the COM and user kinds use
    /// it, and every other kind keeps the designer texts.
    /// </summary>
    public MessageExceptionBase(Exception exception, string body) : this()
    {
      localException = exception;
      localExceptionType = GetExeptionType(exception);
      
      switch (localExceptionType)
      {
        case ExceptionType.etCOMException:
        case ExceptionType.etUser:
          lblMessageBody.Text = "Рекомендуємо Вам за можливістю перестартувати АРМ, а якщо повідомлення\nбуде повторюватись - звернутись до системного адміністратора\nабо служби підтримки. Просимо вибачення за тимчасові незручності.";
          // The body is also stored in MessageBase.MessageBody. Only COM and user errors fill
          // it; every other type keeps the designer's default text.
          MessageBase.MessageBody = tbMessageBody.Text = String.Format("{0}", body);
          break;
      }
    }

    public static IHelpTopicStrategy HelpTopicStrategy
    {
      get { return helpTopicStrategy; }
      set { helpTopicStrategy = value; }
    }

    /// <summary>
    /// Both values are needed. If either is null or empty, the link keeps its previous file, topic
    /// and visibility, which from the designer is hidden.
    /// </summary>
    public void SetHelpContext(string helpFile, string helpTopic)
    {
      if (String.IsNullOrEmpty(helpFile) || String.IsNullOrEmpty(helpTopic))
        return;

      hlContextHelp.HelpFile = helpFile;
      hlContextHelp.HelpTopic = helpTopic;
      hlContextHelp.Visible = true;
    }

    static OracleExceptionType GetOracleErrorType(Exception exc)
    {
      // Tested before the prefix because the user marker also begins with ORA-, so this order is
      // what lets oeUser win over oeUnknown.
      if (exc.Message.Contains(cOraUserError))
        return OracleExceptionType.oeUser;

      if (exc.Message.Contains(cOraPrefix))
        return OracleExceptionType.oeUnknown;

      return OracleExceptionType.oeNone;
    }

    /// <summary>
    /// The checks are ordered: a COMException wins over every TargetSite match, and after that the
    /// throwing method is matched by its printed text. For example, a TargetSite printed as "Void
    /// LogOn(...)" gives etLogon. A null exception gives etNone.
    /// </summary>
    public static ExceptionType GetExeptionType(Exception exc)
    {
      if (exc == null)
        return ExceptionType.etNone;
      else
      {
        if (exc is System.Runtime.InteropServices.COMException)
          return ExceptionType.etCOMException;

        // TargetSite is the method that threw. An exception with no TargetSite, such as one that
        // was never thrown, falls back to the generic user-error layout.
        if (exc.TargetSite == null)
          return ExceptionType.etUser;

        if (exc.TargetSite.ToString().Contains("LogOn("))
          return ExceptionType.etLogon;

        if (exc.TargetSite.ToString().Contains("UpdateSetting(") ||
            exc.TargetSite.ToString().Contains("Void UpdateSettings("))
          return ExceptionType.etCheckSettings;


        // Matched against the full signature text, so any change in the return type or parameters
        // of those methods makes the exception fall through to etUser.
        if (exc.TargetSite.ToString().Contains("WebService.Reciept ProcessRequest(System.String, System.String)") ||
            exc.TargetSite.ToString().Contains("WebService.Reciept ProcessAccost(System.String, Byte[])"))
          return ExceptionType.etServiceConnection;

        return ExceptionType.etUser;
      }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void llSendMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
    }

    private void llShowMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      MessageExceptionDev.ShowExceptionDev(localException);
    }

    static string GetOracleUserException(string aMessage)
    {
      // Starts two characters past the end of the marker, so a marker at index 0 gives a start of
      // 10. The clamp keeps Substring from failing when the marker sits at the very end, and the
      // result is then empty.
      int bgn = aMessage.IndexOf(cOraUserError) + cOraUserError.Length + 2;
      if (bgn > aMessage.Length)
        bgn = aMessage.Length;
      // Only the first line after the marker is kept; with no newline, the rest of the message is
      // taken.
      int end = aMessage.IndexOf("\n", bgn);
      if (end < 0)
        end = aMessage.Length;
      return aMessage.Substring(bgn, end - bgn);
    }

    /// <summary>
    /// Splits text such as "Saved&lt;/Warning/&gt; ok": "&lt;/" at 5 and "/&gt;" at 14 give the
    /// header Substring(7, 7) = "Warning", and removing indices 5 to 15 leaves the text "Saved ok".
    /// Without "&lt;/", or with "/&gt;" before it, the whole text is the message and the header is
    /// empty. Null gives two empty strings.
    /// </summary>
    public static void ParseOracleUserException(string message, out string messageText, out string messageHeader)
    {
      if (message == null)
      {
        messageText = String.Empty;
        messageHeader = String.Empty;
        return;
      }

      int closeElementTag = message.IndexOf("</");
      int closeElementSign = message.IndexOf("/>");

      if (closeElementSign >= closeElementTag && closeElementTag >= 0)
      {
        messageHeader = message.Substring(closeElementTag + "</".Length, closeElementSign - closeElementTag - "</".Length);
        messageText = message.Remove(closeElementTag, closeElementSign - closeElementTag + "/>".Length);
      }
      else
      {
        messageText = message;
        messageHeader = String.Empty;
      }
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
    public static void ShowException(Exception exception)
    {
      // A message carrying the Oracle user marker is shown as a plain warning, titled with the
      // parsed header or, when there is none, the fixed warning title.
      if (GetOracleErrorType(exception) == OracleExceptionType.oeUser)
      {
        string messageText;
        string messageHeader;
        ParseOracleUserException(GetOracleUserException(exception.Message), out messageText, out messageHeader);

        MessageOk messageDialog = new MessageOk(String.Format("{0}", messageText), string.IsNullOrEmpty(messageHeader) ? "Попередження" : messageHeader);

        if (HelpTopicStrategy != null)
        {
          string hlpFile = HelpTopicStrategy.HelpFile;
          // The topic is looked up by the parsed text, while the other branch uses the whole
          // exception message.
          string hlpTopic = HelpTopicStrategy.GetHelpTopic(messageText);
          messageDialog.SetHelpContext(hlpFile, hlpTopic);
        }

        // Setting the minimum size to the designed size keeps the dialog from being resized
        // smaller than its layout.
        messageDialog.MinimumSize = messageDialog.Size;
        messageDialog.ShowDialog();

      }
      else
      {
          // A message naming this COM class id gets a fixed install instruction in a plain message
          // box instead of the dialog.
          if (exception.Message.LastIndexOf("CLSID {3C4488EC-38F9-4759-BDD7-EDB8B9395FB1}") != -1)
          {
              MessageBox.Show("Для роботи програми необхідно встановити \"NEO Client\" з диску встановлення АРМ ЄДР", "Помилка підключення до сервера");
          }
          else
         {
          MessageExceptionBase messageDialog = new MessageExceptionBase(exception);
          if (HelpTopicStrategy != null)
          {
            string hlpFile = HelpTopicStrategy.HelpFile;
            string hlpTopic = HelpTopicStrategy.GetHelpTopic(exception.Message);
            messageDialog.SetHelpContext(hlpFile, hlpTopic);
          }

          messageDialog.MinimumSize = messageDialog.Size;
          messageDialog.ShowDialog();
            }
      }
    }    
    
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
    public static void ShowException(Exception exception, string body)
    {
      // This overload sets no help context, so the help link stays hidden.
      MessageExceptionBase messageDialog = new MessageExceptionBase(exception, body);
      
      messageDialog.MinimumSize = messageDialog.Size;
      messageDialog.ShowDialog();
    }

    static void SendEMail(string aAddress, string aSubject, XmlDocument xmlDoc)
    {
      string tempFileName = System.IO.Path.GetTempFileName();
      xmlDoc.Save(tempFileName);

      // Отослать по имейлу
      System.Diagnostics.Process start = new System.Diagnostics.Process();
      string body = "Шановні розробники." +
             "%0D%0A" +
             "Просимо розглянути помилку, яка виникла при використанні АРМ Реєстратора ЄДР" +
             "%0D%0A%0D%0A" +
             xmlDoc.InnerXml.ToString().Replace("System.Windows.Forms", "SWF").Replace("&#xD;", "").Replace("&#xA;", "%0D%0A").Replace("\"", "\'").Replace("&amp","");

      start.StartInfo.FileName = String.Format("mailto:{0}?subject={1}&body={2}", aAddress, aSubject, body);
      start.StartInfo.UseShellExecute = true;
      start.StartInfo.CreateNoWindow = false;
      start.Start();
    }  
  }
}
