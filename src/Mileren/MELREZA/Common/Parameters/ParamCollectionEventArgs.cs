using System;

namespace Mileren.MELREZA.Common.Parameters 
{
	/// <summary>
	/// Аргументы события коллекции.
	/// Используются для передачи ссылки на измененный параметр
	/// </summary>
	public sealed class ParamCollectionEventArgs:EventArgs
	{
		private Param sender;

		/// <summary>
		/// Internal constructors, so only this assembly creates these args. The parameterless one
		/// leaves Sender null.
		/// </summary>
		internal ParamCollectionEventArgs() {}

		internal ParamCollectionEventArgs(Param sender):this() 
		{
			this.sender=sender;
		}

		/// <summary>
		/// Ссылка на измененный параметр
		/// </summary>
		public Param Sender 
		{
			get {return sender;}
		}
	}
}
