using System;

namespace Mileren.MELREZA.Common.Parameters
{
	/// <summary>
	/// Сообщение о том, что произошли исправленией в наборе параметров
	/// </summary>
	public class ParamSetEventArgs:EventArgs
	{
		private ParamCollection PC;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="pcl">набор параметров</param>
		public ParamSetEventArgs(ParamCollection pcl) 
		{
			PC=pcl;
		}

		/// <summary>
		/// Набор параметров
		/// </summary>
		public ParamCollection ParamSet 
		{
			get {return PC;}
			// Settable, so a receiver can replace the collection. The constructor accepts null
			// without checking.
			set {PC=value;}
		}
	}
}
