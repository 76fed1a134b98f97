/*
 * Holds the settings for error notification: an SMTP host, a service address and a list of admin
 * addresses. It offers copying, list editing and a short display text.
 */
namespace DataObjectLibrary
{

	using System;
	using System.Collections;

	public class ErrorMessengerParams
	{
		string smtpHost;
		string xchgMail;
		System.Collections.ArrayList adminMails;

		public ErrorMessengerParams()
		{
			smtpHost	= string.Empty;
			xchgMail	= string.Empty;
			adminMails  = new System.Collections.ArrayList();
		}

		public void Assign(ErrorMessengerParams obj)
		{
			// Copies the list item by item so the two objects do not share it. A null argument
			// throws.
			smtpHost	= obj.smtpHost;
			xchgMail	= obj.xchgMail;
			adminMails.Clear();
			foreach(string s in obj.AdminEMails)
				adminMails.Add(s);
		}

		public void ClearMailList()
		{
			adminMails.Clear();
		}

		public void AddMail(string eMail)
		{
			adminMails.Add(eMail);
		}

		public void RemoveMail(string eMail)
		{
			int index = -1;
			for(int i = 0; i < this.adminMails.Count; i++)
			{
				// The comparison ignores case, and only the first match is removed.
				if(((string)adminMails[i]).ToUpper() == eMail.ToUpper())
				{
					index = i;
					break;
				}
			}
			if(index == -1)
				return;
			adminMails.RemoveAt(index);
		}

		public bool IsClean
		{
			// True when any of the three parts is missing, with blank-only strings counted as
			// missing. A null host or address throws on Trim.
			get { return smtpHost.Trim() == string.Empty || xchgMail.Trim() == string.Empty || adminMails.Count == 0;}
		}
		public string SmtpServerHost
		{
			get { return smtpHost; } 
			set 
			{
				smtpHost = value;
			}
		}

		public string XCHGEMail
		{
			get { return xchgMail; } 
			set 
			{
				xchgMail = value;
			}
		}

		public string[] AdminEMails
		{
			get 
			{
				// Returns a fresh array, so editing it does not change the stored list.
				string[] s = new string[adminMails.Count];
				for(int i = 0; i < adminMails.Count; i++)
				{
					s[i] = (string)adminMails[i];
				}
				return s;
			}
			set 
			{
				// The list is cleared first, so a null array throws only after the old addresses
				// are gone.
				adminMails.Clear();
				foreach(string s in value)
					adminMails.Add(s);
			}
		}

		public override string ToString()
		{
			if(this.IsClean)
				return "Не заполнено";
			else
				return smtpHost + ": " + xchgMail;
		}
	}
}
