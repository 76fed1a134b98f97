namespace Mileren.MELREZA.Common
{
	/// <summary>
	/// Error message consts
	/// </summary>
	public static class ErrorMessageConsts
	{
		/// <summary>
		/// Повідомлення про не заданий параметр
		/// </summary>
        public const string ErrMsgMissingParam = "{0}: не задано параметр {1}";

        /// <summary>
		/// Повідомлення про параметр з недопустимим значенням NULL
		/// </summary>
        public const string ErrMsgNullParam = "{0}: параметр {1} містить недопустиме значення NULL";
	}
}
