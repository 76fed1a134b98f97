/*
 * Provides one shared DES object that encrypts text to Base64 and decrypts it back, plus SHA-256
 * hashing of byte arrays, strings or whole streams. The constructor gives key and IV a generated
 * digit string. The SecretKey and InitVector setters replace both the stored string and the
 * provider's value. EncryptString and DecryptString pass the stored strings to
 * CreateEncryptor/CreateDecryptor on every call, so a setter change applies to the next call.
 * Instance creates the object lazily on first access.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
namespace CryptoTools
{
  public class CryptoHelper : IDisposable
  {
	/// <summary>
	/// Экземпляр класса. 
	/// </summary>
	private static CryptoHelper instance;
	private string secretKey;
	private string initVector;

    private SymmetricAlgorithm cryptoServiceProvider;
    #region Конструкторы
	  protected CryptoHelper()
    {
      secretKey = GetDefaultSecretKey();
      // The IV reuses the key string. DES needs 8 bytes for both key and IV, and the provider
      // throws if either has another length.
      initVector = GetDefaultSecretKey();
      // создаем объект шифрования
      cryptoServiceProvider = new DESCryptoServiceProvider();
      cryptoServiceProvider.Key = Encoding.ASCII.GetBytes(secretKey);
      cryptoServiceProvider.IV = Encoding.ASCII.GetBytes(initVector);
    }
    #endregion // Protected конструкторы
    #region Публичные методы
    /// <summary>
    /// Установка ключа шифрования по умолчанию
    /// </summary>
    public string GetDefaultSecretKey()
    {
      StringBuilder builder = new StringBuilder();
      // Appends eight single-digit characters in descending order, so the result encodes to
      // exactly eight ASCII bytes, the DES key and IV size.
      for (int digit = 8; digit > 0; digit--)
      {
        builder.Append(digit.ToString());
      }
      return builder.ToString();
    }
    #region Методы шифрования
    /// <summary>
    /// метод шифрования. Результат отдает в Base64
    /// </summary>
    /// <param name="clearText">текст для шифрования</param>
    public string EncryptString(string clearText)
    {
      if (clearText == null)
      {
			throw new CryptoException("Строка для шифрования/дешифрования не инициализирована");
      }

      MemoryStream mStream = new MemoryStream();
      try
      {
        // Encoding.Default and ASCII give the same bytes for ASCII-only strings, so this matches
        // what the constructor and setters assigned.
        ICryptoTransform cTransform = cryptoServiceProvider.CreateEncryptor(Encoding.Default.GetBytes(secretKey), Encoding.Default.GetBytes(initVector));
        CryptoStream cStream = new CryptoStream(mStream, cTransform, CryptoStreamMode.Write);
        cStream.Write(Encoding.Default.GetBytes(clearText), 0, Encoding.Default.GetBytes(clearText).Length);
        // Writes the padded last block. With the default PKCS7 padding, a 5-byte text becomes 8
        // ciphertext bytes, or 12 Base64 characters. Without this call the final block would be
        // missing.
        cStream.FlushFinalBlock();
        cStream.Close();
        mStream.Flush();
        // ToArray still returns the bytes after closing the CryptoStream has closed mStream.
        return Convert.ToBase64String(mStream.ToArray());
      }
      finally
      {
        mStream.Close();
      }
    }
    #endregion // Методы шифрования
    /// <summary>
    /// метод дешифрования. В параметре - Base64
    /// </summary>
    /// <param name="encryptedText">строка для дешифрования</param>
    public string DecryptString(string encryptedText)
    {
      if (encryptedText == null)
      {
			throw new CryptoException("Строка для шифрования/дешифрования не инициализирована");
      }

      // Invalid Base64 throws FormatException here, before any stream is created.
      byte[] bytes = Convert.FromBase64String(encryptedText);
      MemoryStream mStream = new MemoryStream();
      try
      {
        ICryptoTransform cTransform = cryptoServiceProvider.CreateDecryptor(Encoding.Default.GetBytes(secretKey), Encoding.Default.GetBytes(initVector));
        CryptoStream cStream = new CryptoStream(mStream, cTransform, CryptoStreamMode.Write);
        cStream.Write(bytes, 0, bytes.Length);
        // A wrong key or IV, or altered ciphertext, usually fails the padding check here with a
        // CryptographicException.
        cStream.FlushFinalBlock();
        cStream.Close();
        mStream.Flush();
        // This must use the same encoding as EncryptString for text to round-trip.
        return Encoding.Default.GetString(mStream.ToArray());
      }
      finally
      {
        mStream.Close();
      }
    }
	  public string HashString(byte[] data)
    {
      using (HashAlgorithm hash = new SHA256Managed())
      {
        return Convert.ToBase64String(hash.ComputeHash(data));
      }
    }

    public string HashString(string text)
    {
	      // A null text makes GetBytes throw ArgumentNullException, not CryptoException.
	      return HashString(Encoding.Default.GetBytes(text));
    }

        /// <summary>
    /// метод хеширует весь поток
    /// </summary>
    /// <param name="stream"></param>
    public string HashString(Stream stream)
    {
      if (stream == null)
      {
			throw new CryptoException("Хешируемый поток не может быть null");
      }

      // Hashes the whole stream from its start, whatever its current position. Length and Seek
      // require a seekable stream.
      byte[] data = new byte[stream.Length];
      stream.Seek(0, SeekOrigin.Begin);
      stream.Read(data, 0, (int)stream.Length);
      return HashString(data);
    }
    #endregion // Публичные методы

    #region Свойства

	public static CryptoHelper Instance
	{
	    get
	    {
	        // Created on first access; later calls return the same object.
	        if (instance == null)
	        {
			    instance = new CryptoHelper();
	        }

	        return instance;
	    }
	}
    public string SecretKey 
      { 
        // ReSharper disable UnusedMember.Global
		get{return secretKey;}
        // ReSharper restore UnusedMember.Global
		set
        { 
          secretKey = value;
          // Converted with ASCII, so the value must be 8 characters or the provider rejects it.
          cryptoServiceProvider.Key = Encoding.ASCII.GetBytes(secretKey);
        }
    }
    public string InitVector
    { 
        // ReSharper disable UnusedMember.Global
		get{return initVector;}
        // ReSharper restore UnusedMember.Global
		set
        { 
          initVector = value;
          // Same rule as SecretKey: 8 ASCII characters.
          cryptoServiceProvider.IV = Encoding.ASCII.GetBytes(initVector);
        }
    }
    #endregion // Свойства

	#region IDisposable implemetation
	
	public void Dispose()
	{
	    Dispose(true);
	    System.GC.SuppressFinalize(this);    
	}
	
	~CryptoHelper()
	{
	    Dispose(false);
	}

	protected virtual void Dispose(bool disposing)
	{
        // The provider is cleared only on an explicit Dispose. The finalizer path does not touch
        // it.
        if (disposing)
        {
	        cryptoServiceProvider.Clear();
	    }
	}
	#endregion  // Методы IDispose
  }
}
