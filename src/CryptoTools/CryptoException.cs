/*
 * Defines the exception type the CryptoTools helpers throw when their input is missing, with
 * constructors for a plain message, a wrapped inner exception, a formatted message, and
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace CryptoTools
{
  [Serializable]
  public class CryptoException : Exception
  {
    public const string CryptoStringIsNull = "Строка для шифрования/дешифрования не инициализирована";

    public CryptoException()
    {
    }

    public CryptoException(string errorText)
      : base(errorText, null)
    {

    }
    public CryptoException(string errorText, Exception innerException)
      : base(errorText, innerException)
    {

    }
    /// <summary>
    /// The message is built with string.Format, so placeholders in errorText must match args or a
    /// FormatException is thrown instead.
    /// </summary>
    public CryptoException(string errorText, object[] args, Exception innerException)
      : base(string.Format(errorText, args), innerException)
    {

    }
    protected CryptoException(SerializationInfo serializationInfo, StreamingContext context)
      : base(serializationInfo, context)
    {
    }
  }
}
