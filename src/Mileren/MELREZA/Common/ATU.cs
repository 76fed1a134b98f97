using System;
using Mileren.MELREZA.Common;

namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Об'єкт для адаптеру - для трьох рівнів АТУ.
	/// </summary>
	[Mileren.MELREZA.Common.OraTypeMapping("TO_ATU","TT_ATU")]
	class ATU : DataClass, IDataClass, ICloneable
	{
		private ATU_UNIT level1 = null;
		private ATU_UNIT level2 = null;
		private ATU_UNIT level3 = null;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ATU() : base()
		{

		}
		/// <summary>
		/// Перший рівень АТУ
		/// </summary>
		[DataView("DEFAULT", "level1", FTEnum.ftIDataClass, StreamerAccess.ReadWrite)]
		public ATU_UNIT Level1
		{
			// Each level getter creates an empty unit on demand, so callers never get null from
			// Level1 to Level3.
			get
			{
				if(level1==null)
				{
					level1 = new ATU_UNIT();
				}
				return level1;
			}
			set{ level1 = value; }
		}
		/// <summary>
		/// Другий рівень АТУ
		/// </summary>
		[DataView("DEFAULT", "level2", FTEnum.ftIDataClass, StreamerAccess.ReadWrite)]
		public ATU_UNIT Level2
		{
			get
			{
				if(level2==null)
				{
					level2 = new ATU_UNIT();
				}
				return level2;
			}
			set{ level2 = value; }
		}
		/// <summary>
		/// Третій рівень АТУ
		/// </summary>
		[DataView("DEFAULT", "level3", FTEnum.ftIDataClass, StreamerAccess.ReadWrite)]
		public ATU_UNIT Level3
		{
			get
			{
				if(level3 == null)
				{
					level3 = new ATU_UNIT();
				}
				return level3;
			}
			set{ level3 = value; }
		}
	}
}
