using System;
using System.Xml;
using System.Web.Services.Protocols;
using CustomExceptionLibrary;

namespace CustomExceptionLibrary.Web
{
	/// <summary>
	/// Exception generated within web services
	/// </summary>
	public class CustomException : SoapException
	{
		//--------------------------
		//
		// Constants
		//

		// constants used for creating SOAP detail nodes
		private const string MessageServerText	= "MessageText"; // message text

		#region Constructors
		/// <summary>
		/// The error class becomes the SOAP Actor, so the receiving side can tell which subclass
		/// raised the fault.
		/// </summary>
		public CustomException(string message, string errorClass) : this( message, errorClass, null ){}
		/// <summary>
		/// Convert the SOAP exception into a standard web exception
		/// </summary>
		/// <param name="owner">Originating SOAP exception</param>
		public CustomException( SoapException owner ) : this( GetSoapExceptionMessage( owner ), owner.Actor, owner.InnerException ){}

		/// <summary>
		/// Create a custom web exception
		/// </summary>
		/// <param name="message">The text of the custom message</param>
		/// <param name="errorClass">Class generating the exception</param>
		/// <param name="innerException">Optionally, an inner exception which provided the error if this is due
		/// to a user error</param>
		public CustomException( string message, string errorClass, Exception innerException ) : base( message, SoapException.ServerFaultCode, errorClass,
			CreateNodeDetail( CustomException.MessageServerText, message ), innerException )
		{			
		}

		/// <summary>
		///		Gets the message from a web exception.
		/// </summary>
		/// <param name="owner">Server SOAP exception</param>
		/// <returns>Message from web exception</returns>
		public static string GetSoapExceptionMessage(SoapException owner) 
		{
			// The detail may be missing, or lack a MessageText child, when the fault was raised by
			// something other than this class; the indexer returns null then.
			if (owner.Detail != null && owner.Detail[MessageServerText] != null)
			{
				return(owner.Detail[MessageServerText].InnerText);																					
			}
			else
			{
				// Falls back to the fault's own message, which may be wrapped in extra server
				// text.
				return(owner.Message);
			}
		}


		/// <summary>
		///		Creates an XML node containing exception details.
		/// </summary>
		/// <param name="elementName">Name of sub-element for putting the information in</param>
		/// <param name="message">Exception message</param>
		/// <returns>Details node for web exception</returns>
		private static XmlNode CreateNodeDetail( string elementName, string message )
		{
			// create the document
			XmlDocument document = new XmlDocument(); 
			// The node must use the SOAP detail element name and namespace, or the framework will
			// not carry it as the fault detail.
			XmlNode detailNode = document.CreateNode(XmlNodeType.Element,SoapException.DetailElementName.Name,SoapException.DetailElementName.Namespace);	
		
			// create and fill the context nodes
			XmlNode fillNode = document.CreateNode(XmlNodeType.Element,elementName,SoapException.DetailElementName.Namespace); 
			// InnerText escapes the message, so markup characters in it travel as text.
			fillNode.InnerText=message;
			detailNode.AppendChild(fillNode); 
		
			return(detailNode);
		}

		#endregion
	}

	public class NotAccessibleException:CustomException
	{
		// message text
		public const	string	MethodNotAccessible			="Данный метод не поддерживаеться, метод {0}";

		/// <summary>
		/// The format string and arguments are applied once here; braces in a message with no
		/// arguments still go through string.Format and throw on an unmatched brace.
		/// </summary>
		public NotAccessibleException(string ExceptionString,params object[] args):base(string.Format(ExceptionString,args),typeof(NotAccessibleException).FullName)
		{
		}
	}
	
	public class AuthenticationException:CustomException
	{
		// message text
		public const	string	UserNotFound			="Користувача не знайдено";
		public const	string	UncorrectPassword		="Невірний пароль користувача";
		public const	string	UserDisabled			="Користувача заблоковано";
		public const	string	WrongCertificate		="Використовується невідповідний сертифікат";

		public AuthenticationException(string ExceptionString):base(ExceptionString,typeof(AuthenticationException).FullName)
		{
		}
	}
	public class SessionException:CustomException
	{
		// message text
		public const	string	SessionNotFound			="Сесия не найдена, возможно была закрыта из-за тайм аута";

		public SessionException(string message):base(message,typeof(SessionException).FullName)
		{
		}
	}

	/// <summary>
	/// Exception when unmaching versions of client and Web-services
	/// </summary>
	public class VersionningException:CustomException
	{
		public VersionningException(string message,Exception innerException):base(message,typeof(VersionningException).FullName,innerException)
		{
		}
		public VersionningException(string message):this(message,null)
		{
		}
	}

	/// <summary>
	/// Exception when is not root
	/// </summary>
	public class PermitionsException:CustomException
	{
		// message text
		public const	string	NotLoggedInSystem		="Вы не вошли в систему";

		public PermitionsException(string ExceptionString):base(ExceptionString,typeof(PermitionsException).FullName)
		{
		}

		/// <summary>
		/// With no extra arguments, the call binds to the single-string constructor, which does not
		/// format, so braces in that text are kept as they are.
		/// </summary>
		public PermitionsException(string ExceptionString,params object[] args):this(string.Format(ExceptionString,args))
		{
		}
	}

	/// <summary>
	/// Runtime Exception
	/// </summary>
	public class RuntimeException:CustomException
	{
		#region Бизнес - Исключения
		public const string		ErrorDuringCreatingFile		="Ошибка создания файла '{0}'";
		public const string		ErrorDuringReadingFile		="Ошибка при открытии файла '{0}'";
		/// <summary>
		/// Takes one argument, placed on a new line after the fixed text.
		/// </summary>
		public const string		NetworkError  				="Помилка підчас встановлення з'єднаня з Web-службою.\r\n{0}";
		#endregion

		public RuntimeException(string message,Exception innerException):base(message,typeof(RuntimeException).FullName,innerException)
		{
		}

		/// <summary>
		/// When the format has no placeholder, the arguments are ignored; a placeholder index past
		/// the argument count throws FormatException.
		/// </summary>
		public RuntimeException(string message,Exception innerException,params object[] args):this(string.Format(message,args),innerException)
		{
		}
	}
}
