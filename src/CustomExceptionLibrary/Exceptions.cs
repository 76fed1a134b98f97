/*
 * Defines an application exception that carries a severity level taken from ExceptionLevel. The
 * level is set only through the constructors and is read back through Level. The shorter
 * constructors chain to the three-argument one, filling in a null inner exception and then an
 * empty message.
 */
using System;
using System.Web.Services.Protocols;
using CustomExceptionLibrary;


namespace CustomExceptionLibrary
{
	public enum ExceptionLevel
	{
		Critical,
		Normal,
		Information,
		Error
	}

	[Serializable]
	public class CustomException : System.ApplicationException
	{
		private ExceptionLevel exceptionLevel;
		#region Constructors

		public CustomException( ExceptionLevel exceptionLevel, string message, Exception innerException ) : base( message, innerException )
		{                                                                                                                  
			this.exceptionLevel = exceptionLevel; 
		}
		/// <summary>
		/// Chains to the main constructor with a null inner exception.
		/// </summary>
		public CustomException( ExceptionLevel exceptionLevel, string message ) : this( exceptionLevel,message, null )
		{
		}

		/// <summary>
		/// Passes String.Empty as the message.
		/// </summary>
		public CustomException( ExceptionLevel exceptionLevel ) : this( exceptionLevel, String.Empty ) 
		{
		}		

		#region Serialization

		protected CustomException( System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context ) : base( serializationInfo, context ){}
		#endregion
		#endregion
		//--------------------------
		//
		// public properties
		//
		
		#region Public Properties
		
		// read-only property Level of ExceptionLevel
		public ExceptionLevel Level
		{
			get
			{
				return this.exceptionLevel;
			}
		}

		#endregion
	}
}
