namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Тип ошибки
	/// </summary>
	public enum ErrorKind
	{
		/// <summary>
		/// Нет ошибка
		/// </summary>
		None = 0,
		/// <summary>
		/// Ошибка пользователя
		/// </summary>
		User=-20001,
		/// <summary>
		/// Системная ошибка
		/// </summary>
		System = -20002,
		/// <summary>
		/// Предупреждение
		/// </summary>
		Warning =-20003
	}
}
