using System;

using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Базова ексепшн у СЕІР
    /// </summary>
    [Serializable]
    public abstract class BaseException : Exception
    {
		/// <summary>
		/// Конструктор за замовчуванням
		/// </summary>
		protected BaseException()
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">Повідомлення про помилку</param>
		protected BaseException(String message) : base(message)
		{

		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected BaseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">Повідомлення про помилку</param>
		/// <param name="innerException">Потенційне джерело помилки</param>
		protected BaseException(String message, Exception innerException) : base(message, innerException)
		{

		}
	}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Вiдсутнiй параметр</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class MissingParamException : BaseException {
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор за замовчуванням</summary>
public MissingParamException () {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="format">зразок повiдомлення про помилку</param>
/// <param name="args">аргументи для побудови повідомлення про помилку</param>
////////////////////////////////////////////////////////////////////////////////
public MissingParamException (string format, params object[] args) : base (String.Format (format, args)) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="message">повiдомлення про помилку</param>
////////////////////////////////////////////////////////////////////////////////
public MissingParamException (string message) : base (message) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="info">SerializationInfo</param>
/// <param name="context">StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected MissingParamException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="message">повідомлення про помилку</param>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public MissingParamException (string message, Exception innerException) : base (message, innerException) {
}
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Базова ексепшн для помилок в параметрах</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class BaseParamException : BaseException {
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з параметрами за замовчуванням</summary>
////////////////////////////////////////////////////////////////////////////////
public BaseParamException() {
    }
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
////////////////////////////////////////////////////////////////////////////////
public BaseParamException (string paramName) {
    // The name is kept only in this field and is not passed to the base constructor, so
    // Exception.Message stays the framework default unless a subclass overrides Message, as the
    // subclasses below do.
    this.paramName = paramName;
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра i потенціальним джерелом помилки</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public BaseParamException (string paramName, Exception innerException) : base("", innerException) {
    // The base message is an empty string and only the inner exception and the name are kept.
    // Subclasses that override Message build their text from ParamName instead.
    this.paramName = paramName;
}
////////////////////////////////////////////////////////////////////////////////
/// <summary> конструктор з iм'ям параметра i потенціальним джерелом помилки</summary>
/// <param name="info"> SerializationInfo</param>
/// <param name="context"> StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected BaseParamException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>Iм'я параметра з проблемою</summary>
////////////////////////////////////////////////////////////////////////////////
public string ParamName {
    // Null when the parameterless constructor was used. It is also null on any copy restored by
    // serialization, because the backing field is NonSerialized and the deserialization
    // constructor does not set it.
    get {
        return paramName;
    }
}
    /// <summary>
    /// Not written to the serialization stream, so a persisted or remoted copy loses the parameter
    /// name.
    /// </summary>
    [NonSerialized()]
string paramName;
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Параметр неправильного типу</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class WrongParamException : BaseParamException {
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з параметрами за замовчуванням</summary>
////////////////////////////////////////////////////////////////////////////////
public WrongParamException () {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
////////////////////////////////////////////////////////////////////////////////
public WrongParamException (string paramName) : base(paramName) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="info">SerializationInfo</param>
/// <param name="context">StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected WrongParamException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра i потенційним джерелом помилки</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public WrongParamException (string paramName, Exception innerException) : base(paramName, innerException) {
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Повідомлення про помилку</summary>
////////////////////////////////////////////////////////////////////////////////
public override string Message {
    get {
        // Any base message is ignored and only ParamName is shown. With a null name the quotes are
        // empty, e.g. "Параметр '' має невірне значення".
        return String.Format("Параметр '{0}' має невірне значення", ParamName);
    }
}
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Параметр невірного типу</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class ParamIsOfWrongTypeException : BaseParamException {
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з параметрами за замовчуванням</summary>
////////////////////////////////////////////////////////////////////////////////
public ParamIsOfWrongTypeException() {
    }
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
////////////////////////////////////////////////////////////////////////////////
public ParamIsOfWrongTypeException(string paramName)
    : base(paramName) {
    }
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="info">SerializationInfo</param>
/// <param name="context">StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected ParamIsOfWrongTypeException(System.Runtime.Serialization.SerializationInfo info,
    System.Runtime.Serialization.StreamingContext context)
    : base(info, context) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary> конструктор з iм'ям параметра i потенційним джерелом помилки</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public ParamIsOfWrongTypeException(string paramName, Exception innerException)
    : base(paramName, innerException) {
    }
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра та типами</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
/// <param name="expectedType">очикуваний тип параметра</param>
/// <param name="gotType">тип параметра, який було передано</param>
////////////////////////////////////////////////////////////////////////////////
public ParamIsOfWrongTypeException(string paramName, Type expectedType, Type gotType)
    : base(paramName) {
    // Only this constructor records the two types. Every other constructor leaves both null, and
    // Message then shows them as empty quotes.
    this.expectedType = expectedType;
    this.gotType = gotType;
    }
////////////////////////////////////////////////////////////////////////////////
/// <summary>Повідомлення про помилку</summary>
////////////////////////////////////////////////////////////////////////////////
public override string Message {
    get {
        // Types are formatted by Type.ToString, the full name, e.g. 'System.Int32'. A null Type
        // formats as an empty string.
        return String.Format("параметр '{0}' невірного типу: очікувався '{1}', отримано '{2}'", ParamName, expectedType,
            gotType);
    }
}
    /// <summary>
    /// Type objects are not serialized, so a deserialized copy reports both types as empty.
    /// </summary>
    [NonSerialized()]
    Type expectedType;
    [NonSerialized()]
    Type gotType;
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Параметр замість якого передано NULL</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class ParamIsNullException : BaseParamException {
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з параметрами за замовчуванням</summary>
////////////////////////////////////////////////////////////////////////////////
public ParamIsNullException () {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
////////////////////////////////////////////////////////////////////////////////
public ParamIsNullException (string paramName) : base (paramName) {
}
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="format">повiдомлення про помилку</param>
/// <param name="args">аргументи для побудови повідомлення</param>
public ParamIsNullException (string format, params object[] args) : base (String.Format (format, args))
{

}
////////////////////////////////////////////////////////////////////////////////
/// <summary> конструктор з iм'ям параметра i потенційним джерелом помилки</summary>
/// <param name="paramName">iм'я параметра з проблемою</param>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public ParamIsNullException (string paramName, Exception innerException) : base (paramName, innerException) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary> конструктор з iм'ям параметра</summary>
/// <param name="info">SerializationInfo</param>
/// <param name="context">StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected ParamIsNullException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>Повідомлення про помилку</summary>
////////////////////////////////////////////////////////////////////////////////
public override string Message {
    // A single string binds to the name constructor, and a string plus an Exception binds to the
    // inner-exception constructor. The params form is picked only for other shapes, such as a
    // format with object arguments, and its formatted text is stored as ParamName.
    get {
        // Shows only ParamName, so text passed through the format constructor appears inside the
        // quotes here.
        return String.Format("параметр '{0}' не може бути null", ParamName);
    }
}

}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Критична помилка</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class CriticalException : BaseException {
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор за замовчуванням</summary>
////////////////////////////////////////////////////////////////////////////////
public CriticalException () {
}
/// <summary>конструктор за замовчуванням</summary>
/// <param name="format">шаблон повiдомлення</param>
/// <param name="args">аргументи для побудови повідомлення</param>
public CriticalException (string format, params object[] args) : base (String.Format (format, args))
{

}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з повідомленням про помилку</summary>
/// <param name="message">повiдомлення про помилку</param>
////////////////////////////////////////////////////////////////////////////////
public CriticalException (string message) : base (message) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з повідомленням про помилку</summary>
/// <param name="info">SerializationInfo</param>
/// <param name="context">StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected CriticalException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з повідомленням про помилку</summary>
/// <param name="message">повідомлення про помилку</param>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public CriticalException (string message, Exception innerException) : base (message, innerException) {
}
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Тиха помилка</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class SilentException : BaseException
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>конструктор за замовчуванням</summary>
    ////////////////////////////////////////////////////////////////////////////////
    public SilentException()
    {
    }

    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>конструктор з повідомленням про помилку</summary>
    /// <param name="message">повiдомлення про помилку</param>
    ////////////////////////////////////////////////////////////////////////////////
    public SilentException(string message) : base(message)
    {
    }

    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>конструктор з повідомленням про помилку</summary>
    /// <param name="info">SerializationInfo</param>
    /// <param name="context">StreamingContext</param>
    ////////////////////////////////////////////////////////////////////////////////
    protected SilentException(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>конструктор з повідомленням про помилку</summary>
    /// <param name="message">повідомлення про помилку</param>
    /// <param name="innerException">потенційне джерело помилки</param>
    ////////////////////////////////////////////////////////////////////////////////
    public SilentException(string message, Exception innerException) : base(message, innerException)
    {
    }
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Системна помилка</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable] public class BaseSystemException : BaseException {
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор за замовчуванням</summary>
////////////////////////////////////////////////////////////////////////////////
public BaseSystemException () {
}
/// <summary>конструктор за замовчуванням</summary>
/// <param name="format">шаблон повiдомлення</param>
/// <param name="args">аргументи для побудови повідомлення</param>
public BaseSystemException (string format, params object[] args) : base (String.Format (format, args))
{

}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з повідомленням про помилку</summary>
/// <param name="message">повiдомлення про помилку</param>
////////////////////////////////////////////////////////////////////////////////
public BaseSystemException (string message) : base (message) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з повідомленням про помилку</summary>
/// <param name="info">SerializationInfo</param>
/// <param name="context">StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected BaseSystemException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context) {
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з повідомленням про помилку</summary>
/// <param name="message">повідомлення про помилку</param>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public BaseSystemException (string message, Exception innerException) : base (message, innerException) {
}
}

////////////////////////////////////////////////////////////////////////////////
/// <summary>Помилка авторизації на сервері</summary>
////////////////////////////////////////////////////////////////////////////////
[Serializable]
public class LoginException : CriticalException {
////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з параметрами за замовчуванням</summary>
////////////////////////////////////////////////////////////////////////////////
public LoginException() {
    }
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з потенційним джерелом помилки</summary>
/// <param name="innerException">потенційне джерело помилки</param>
////////////////////////////////////////////////////////////////////////////////
public LoginException(Exception innerException) : base(
    innerException != null ? innerException.Message : "Login Exception",
    innerException) {
    }
/// <summary>конструктор з повідомленням і потенціальним джерелом помилки</summary>
/// <param name="message">текст повідомлення про помилку</param>
/// <param name="innerException">потенційно дкерело помилки</param>
public LoginException(string message, Exception innerException)
    : base(message, innerException) {
    }
/// <summary>конструктор з повідомленням</summary>
/// <param name="message">текст повідомлення про помилку</param>
public LoginException(string message)
    : base(message) {
    }
////////////////////////////////////////////////////////////////////////////////
/// <summary>конструктор з iм'ям параметра</summary>
/// <param name="info">SerializationInfo</param>
/// <param name="context">StreamingContext</param>
////////////////////////////////////////////////////////////////////////////////
protected LoginException(System.Runtime.Serialization.SerializationInfo info,
    System.Runtime.Serialization.StreamingContext context)
    : base(info, context) {
}
}

    /// <summary>
    /// Client cache exception
    /// </summary>
    public class ClientCacheException : BaseSystemException
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ClientCacheException()
		{
		}

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="format">шаблон повiдомлення</param>
		/// <param name="args">аргументи для побудови повідомлення</param>
        public ClientCacheException(string format, params object[] args) : base(String.Format(format, args))
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">повiдомлення про помилку</param>
        public ClientCacheException(string message) : base(message)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected ClientCacheException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">повідомлення про помилку</param>
		/// <param name="innerException">потенційне джерело помилки</param>
		public ClientCacheException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

    /// <summary>
    /// Exception helpers
    /// </summary>
    public sealed class ExceptionUtils
    {
        /// <summary>
        /// Private so the class, which holds only static helpers, cannot be instantiated. Sealed
        /// stops subclassing.
        /// </summary>
        private ExceptionUtils()
        {
        }

        /// <summary>
        /// Creates local exception log in xml
        /// </summary>
        /// <param name="exc">Exception object</param>
        /// <param name="pXmlDoc">XML Document in which to store information</param>
        /// <param name="appVersion4">Application version</param>
        /// <param name="userId">User ID</param>
        public static System.Xml.XPath.IXPathNavigable GetExceptionXML(Exception exc, System.Xml.XPath.IXPathNavigable pXmlDoc, string appVersion4, string userId)
        {
            // The document must be an XmlDocument. Any other IXPathNavigable, such as an
            // XPathDocument, fails this cast and is reported as ArgumentNullException, the same as
            // null.
            System.Xml.XmlDocument xDoc = pXmlDoc as System.Xml.XmlDocument;
            if (xDoc == null)
            {
                throw new ArgumentNullException("pXmlDoc");
            }

            if (exc == null)
            {
                throw new ArgumentNullException("exc");
            }

            System.Xml.XmlElement exceptionElement;
            // The element is created by the document but never appended to it. The caller decides
            // where to insert the returned node.
            exceptionElement = xDoc.CreateElement("exception");
            if (exc.InnerException != null)
            {
                // Holds the inner exception's full ToString: its type, message, nested inner
                // exceptions and stack trace.
                exceptionElement.SetAttribute("InnerException", exc.InnerException.ToString());
            }
            exceptionElement.SetAttribute("Type", exc.GetType().ToString());
            exceptionElement.SetAttribute("Message", exc.Message);
            exceptionElement.SetAttribute("Source", exc.Source);
            // exc must have been thrown. An exception that was only constructed has a null
            // StackTrace, and this call then throws NullReferenceException; the same holds for
            // TargetSite below.
            int idx = exc.StackTrace.IndexOf(" in ");    // remove line numbers
            // An index of 0 is also treated as not found, so a trace that starts with " in " is
            // stored unchanged.
            if (idx > 0)
            {
                // Only the first frame is trimmed, because the cut runs from the first " in " to
                // the first line break. Example: "   at A.B() in C:\s\x.cs:line 10\r\n   at C.D()
                // in ..." becomes "   at A.B()\r\n   at C.D() in ...".
                int j = exc.StackTrace.IndexOfAny(new char[] { '\r', '\n' });
                // With no line break j is -1 and the trace is kept whole. If the first line break
                // comes before the first " in ", the first frame has no file part and nothing is
                // cut.
                if (j >= idx)
                {
                    exceptionElement.SetAttribute("StackTrace", exc.StackTrace.Remove(idx, j - idx));
                }
                else
                {
                    exceptionElement.SetAttribute("StackTrace", exc.StackTrace);
                }
            }
            else
            {
                exceptionElement.SetAttribute("StackTrace", exc.StackTrace);
            }
            exceptionElement.SetAttribute("TargetSite", exc.TargetSite.ToString());
            // The hash covers only the attributes set so far. Date, version and user are added
            // afterwards, so the same error from different users or times gets the same value.
            // String.GetHashCode is not guaranteed to match across runtimes or platforms, so
            // compare hashes only from the same runtime.
            exceptionElement.SetAttribute("Hash", exceptionElement.OuterXml.ToString().GetHashCode().ToString());
            // Local time in the current culture's default format, so the text varies with regional
            // settings.
            exceptionElement.SetAttribute("local_date", System.DateTime.Now.ToString());
            exceptionElement.SetAttribute("app_version", appVersion4);
            // When userId is null the User attribute is omitted rather than written empty.
            if (userId != null)
            {
                exceptionElement.SetAttribute("User", userId);
            }
            // The returned object is the XmlElement created by pXmlDoc, typed as IXPathNavigable.
            // Cast it back to insert it.
            return exceptionElement;
        }
    }

	/// <summary>
	/// Sign library exception
	/// </summary>
	public class SignLibraryException : BaseSystemException
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public SignLibraryException()
		{
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
        /// <param name="format">шаблон повiдомлення</param>
		/// <param name="args">аргументи для побудови повідомлення</param>
		public SignLibraryException(string format,params object[] args):base(String.Format(format,args))
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">повiдомлення про помилку</param>
		public SignLibraryException(string message):base(message)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected SignLibraryException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">повідомлення про помилку</param>
		/// <param name="innerException">потенційне джерело помилки</param>
		public SignLibraryException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Settings exception
	/// </summary>
	public class SettingsException : BaseSystemException
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public SettingsException()
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="format">шаблон повiдомлення</param>
		/// <param name="args">аргументи для побудови повідомлення</param>
		public SettingsException(string format, params object[] args) : base(String.Format(format, args))
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">повiдомлення про помилку</param>
		public SettingsException(string message) : base(message)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected SettingsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">повідомлення про помилку</param>
		/// <param name="innerException">потенційне джерело помилки</param>
		public SettingsException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Object for specifying control's look and behavior
    /// </summary>
    public class ControlConstraint
    {
        /// <summary>
        /// No setter validates, so negative lengths or a MinLength above MaxLength are stored as
        /// given.
        /// </summary>
        private string allowedChars = null; // parameter is not considered if null
        private int? minLength = null; // parameter is not considered if null
        private int? maxLength = null; // parameter is not considered if null
        /// <summary>
        /// Nullable so that "not set" can be told apart from an explicit false.
        /// </summary>
        private bool? translateToUppercase = null; // parameter is not considered if null

        /// <summary>
        /// Allowed chars list
        /// </summary>
        public string AllowedChars
        {
            get { return allowedChars; }
            set { allowedChars = value; }
        }
        /// <summary>
        /// Translate input string to uppercase
        /// </summary>
        public bool? TranslateToUppercase
        {
            get { return translateToUppercase; }
            set { translateToUppercase = value; }
        }
        /// <summary>
        /// Minimum length of input string
        /// </summary>
        public int? MinLength
        {
            get { return minLength; }
            set { minLength = value; }
        }
        /// <summary>
        /// Maximum length of input string
        /// </summary>
        public int? MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }
    }
}

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Attribute that holds a string value
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
	public class StringAttribute : Attribute
	{
		/// <summary>
		/// Set once in the constructor and read-only afterwards, with null kept as given. Usage
		/// allows one per class, and a subclass of the marked class does not inherit it.
		/// </summary>
		private string value = null;

		/// <summary>
		/// Attribute value
		/// </summary>
		public string Value
		{
			get { return value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="value">value of attribute</param>
		public StringAttribute(string value)
		{
			this.value = value;
		}
	}
}

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// For purposes of setting bridge type (java or c#) to be used in further mapping.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
	public sealed class BridgeTypeAttribute : StringAttribute
	{
		/// <summary>
		/// Applies to classes only, at most once, and is not inherited by subclasses of the marked
		/// class. The string is not checked against any list of bridge types.
		/// </summary>
		public BridgeTypeAttribute(string value) : base(value)
		{
		}
	}
}

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Base operations on IDataBridge objects
	/// </summary>
	public abstract class AbstractBridge : IDataBridge
	{
		private ParamCollection _Params;

        /// <summary>
        /// Default constructor
        /// </summary>
        protected AbstractBridge()
        {
        }

        /// <summary>
		/// Helper method to convert FTEnum to System.Type
		/// </summary>
		protected System.Type GetColumnType(FTEnum aFType) 
		{
			// Maps the six scalar field types to CLR column types. Any other FTEnum value falls to
			// the default branch.
			switch (aFType) 
			{
				case FTEnum.ftInt32:
					return typeof(Int32);

				case FTEnum.ftInt64:
					return typeof(Int64);

				case FTEnum.ftDouble:
					return typeof(System.Double);

				case FTEnum.ftString:
					return typeof(System.String);

				case FTEnum.ftDate:
					return typeof(System.DateTime);

				case FTEnum.ftBool:
					return typeof(System.Boolean);

                default:
                    // Other values return null only when IGNORE_COMPLEX_TYPE exists and holds a
                    // boxed true, so callers must handle a null column type. A non-bool value
                    // throws InvalidCastException and a null value throws NullReferenceException
                    // when unboxed. Without the flag, BaseSystemException is thrown.
                    if (Params.Exists("IGNORE_COMPLEX_TYPE") && (bool)Params["IGNORE_COMPLEX_TYPE"].Value == true)
                        return null;
                    else
                        throw new BaseSystemException("Неможливо сконвертувати FTEnum");
			}
		}

		/// <summary>
		/// Params
		/// </summary>
		public ParamCollection Params
		{
			get
			{
				// The first read creates an empty collection, so Params never returns null and
				// every later caller shares this instance.
				if (_Params == null)
				{
					_Params = new ParamCollection();
				}

				return _Params;
			}
		}

		/// <summary>
		/// Transfers data object to COM side
		/// </summary>
		/// <param name="dc">IDataClass object to transfer</param>
		/// <returns>Data object, suitable for data transfer</returns>
		public abstract object TransferData(IDataClass dc);

		/// <summary>
		/// Transfers data object to COM side
		/// </summary>
		/// <param name="dc">IDataClass object to transfer</param>
		/// <param name="viewName">view name for transfering</param>
		/// <returns>Data object, suitable for data transfer</returns>
		public abstract object TransferData(IDataClass dc, string viewName);
		
		/// <summary>
		/// Transfers collection of dataobjects to COM side
		/// </summary>
		/// <returns>Array of object, suitable for data transfer</returns>
		public abstract object TransferData(IDataClassCollection dcs);

		/// <summary>
		/// Transfers collection of dataobjects to COM side
		/// </summary>
		/// <param name="viewName">view name for transfering</param>
		/// <returns>Array of object, suitable for data transfer</returns>
		public abstract object TransferData(IDataClassCollection dcs, string viewName);

		/// <summary>
		/// Applies data object(from COM side) to IDataClass object
		/// </summary>
		/// <param name="data">Data object, previously created by TransferData method</param>
		/// <param name="dc">IDataClass object to which data have to be applied</param>
		/// <param name="viewName">view name for transfering</param>
		public abstract void ApplyData(object data, IDataClass dc, string viewName);

		/// <summary>
		///  Applies data object(from COM side) to IDataClass object
		/// </summary>
		/// <param name="data">Data object, previously created by TransferData method</param>
		/// <param name="dc">IDataClass object to which data have to be applied</param>
		public abstract void ApplyData(object data, IDataClass dc);

		/// <summary>
		/// Applies object(from COM side) to IDataClassCollection object
		/// </summary>
		/// <param name="data">Data object, previously created by TransferData method</param>
		/// <param name="dcs">IDataClass object to which data have to be applied</param>
		/// <param name="dctype">Type of the IDataClass object which needs to be created</param>
		/// <param name="viewName">view name for transfering</param>
		public abstract void ApplyData(object data, IDataClassCollection dcs, Type dctype, string viewName);
		
		/// <summary>
		///  Applies object(from COM side) to IDataClassCollection object
		/// </summary>
		/// <param name="data">Data object, previously created by TransferData method</param>
		/// <param name="dcs">IDataClass object to which data have to be applied</param>
		/// <param name="dctype">Type of the IDataClass object which needs to be created</param>
		public abstract void ApplyData(object data, IDataClassCollection dcs, Type dctype);
	}
}

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Specifies common data access rights for the DataViewEntry properties.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=true, Inherited=true)]
	public sealed class DataViewAttribute : Attribute
	{
		/// <summary>
		/// Default view name
		/// </summary>
		public const string DefaultView = "DEFAULT";

		/// <summary>
		/// Extended view name
		/// </summary>
		public const string EXTENDED = "EXTENDED";

		/// <summary>
		/// All view name
		/// </summary>
		public const string AllView = "ALL";

		/// <summary>
		/// Only the constructors set these fields and all properties are read-only, so an instance
		/// never changes after creation. AllowMultiple lets one property carry several of these,
		/// e.g. one per view name.
		/// </summary>
		private string viewName = null;
		private string fieldName = null;
		private string patternPosition = null;
		private FTEnum fieldType;
		/// <summary>
		/// ReadWrite applies to every constructor that takes no access mode.
		/// </summary>
		private StreamerAccess accessMode = StreamerAccess.ReadWrite;
		private Type collectionElementType = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="fieldName">Field name</param>
		/// <param name="fieldType">Field type</param>
		public DataViewAttribute(string fieldName, FTEnum fieldType) : this(DataViewAttribute.DefaultView, fieldName, fieldType, StreamerAccess.ReadWrite)
		{
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="viewName">name of a view where property must be in</param>
		/// <param name="fieldName">Field name</param>
		/// <param name="fieldType">Field type</param>
		public DataViewAttribute(string viewName, string fieldName, FTEnum fieldType) : this(viewName, fieldName, fieldType, StreamerAccess.ReadWrite)
		{
		}

		/// <summary>
		/// Specify access mode
		/// </summary>
		/// <param name="fieldName">Field name</param>
		/// <param name="fieldType">Field type</param>
		/// <param name="accessMode">Access mode</param>
		public DataViewAttribute(string fieldName, FTEnum fieldType, StreamerAccess accessMode) : this(DataViewAttribute.DefaultView, fieldName, fieldType, accessMode)
		{
		}

		/// <summary>
		/// Specify access mode
		/// </summary>
		/// <param name="viewName">Which vies this field refer to</param>
		/// <param name="fieldName">Field name</param>
		/// <param name="fieldType">Field type</param>
		/// <param name="accessMode">Access mode</param>
		public DataViewAttribute(string viewName, string fieldName, FTEnum fieldType, StreamerAccess accessMode) 
		{
			// Stored without checks. A null viewName stays null here; only the shorter
			// constructors substitute DefaultView.
			this.viewName = viewName;
			this.fieldType = fieldType;
			this.fieldName = fieldName;
			this.accessMode = accessMode;

			// This constructor always leaves CollectionElementType null; only the five-argument
			// form sets it.
			collectionElementType = null;
		}

		/// <summary>
		/// Specify access mode
		/// </summary>
		/// <param name="viewName">Which vies this field refer to</param>
		/// <param name="fieldName">Field name</param>
		/// <param name="fieldType">Field type</param>
		/// <param name="accessMode">Access mode</param>
		/// <param name="collectionElementType">Type of collection element</param>
		public DataViewAttribute(string viewName, string fieldName, FTEnum fieldType, StreamerAccess accessMode, Type collectionElementType) 
		{
			this.viewName = viewName;
			this.fieldType = fieldType;
			this.fieldName = fieldName;
			this.accessMode = accessMode;
			this.collectionElementType = collectionElementType;
		}

		/// <summary>
		/// Data view name
		/// </summary>
		public string ViewName 
		{
			get { return viewName; }
		}

		/// <summary>
		/// Field name
		/// </summary>
		public string FieldName 
		{
			get { return fieldName; }
		}

		/// <summary>
		/// Pattern for field position in Pattern line
		/// </summary>
		public string PatternPosition
		{
			get { return patternPosition; }
		}

		/// <summary>
		/// access mode of field
		/// </summary>
		public StreamerAccess AccessMode
		{
			get { return accessMode; }
		}

		/// <summary>
		/// field type
		/// </summary>
		public FTEnum FieldType 
		{
			get { return fieldType; }
		}

		/// <summary>
		/// Type of collection element
		/// </summary>
		public Type CollectionElementType
		{
			get { return collectionElementType; }
		}
	}
}

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// данные передаваемые event-ом OnDataClassChanged объекта IDataClass
	/// </summary>
	public sealed class DataClassEventArgs:System.EventArgs {
		/// <summary>
		/// Private so that args cannot exist without view, code and value. The public constructor
		/// chains through it.
		/// </summary>
		private DataClassEventArgs() {
		}


		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="viewName">Название представления, в котором изменное поле</param>
		/// <param name="code">Код изменного поля</param>
		/// <param name="value">Значение поля</param>
		public DataClassEventArgs(String viewName, String code, Object value):this() {
			// All three are exposed read-only, so a handler cannot replace what later handlers of
			// the same event receive.
			this.viewName=viewName;
			this.code=code;
			this.value=value;
		}

		private Object value;
		private String code;
		private String viewName;
	
		/// <summary>
		/// Значение поля
		/// </summary>
		public Object Value {
			get { return value; }
		}

		/// <summary>
		/// Код изменного поля
		/// </summary>
		public String Code {
			get { return code; }
		}

		/// <summary>
		/// Название представления, котором изменное поле
		/// </summary>
		public String ViewName {
			get { return viewName; }
		}
	}
}
