/*
 * An exception that carries the names of the properties that failed a change, along with its
 * message. ToString puts one line per name ahead of the standard exception text.
 */
namespace DataObjectLibrary
{
	using System;

	public class ChangeException : Exception
	{
		private string[] uncorrectProperties;

		public ChangeException(string message, params string[] uncorrectProperties) : base(message)
		{
			// The names are copied, so later changes to the caller's array do not reach this
			// exception. An explicit null array throws here.
			this.uncorrectProperties = new string[uncorrectProperties.Length];
			Array.Copy(uncorrectProperties, this.uncorrectProperties, uncorrectProperties.Length);
		}

		public string[] UncorrectProperties
		{
			get { return uncorrectProperties; }
		}


		#region implement methods section
		public override string ToString()
		{
			string ucp = string.Empty;
			foreach(string s in uncorrectProperties)
				ucp += "Поле: " + s + "\r\n";

			return ucp + base.ToString();
		}
		#endregion
	}
}
