namespace DataObjectLibrary
{
	/// <summary>
	/// Summary description for UnassignedValue.
	/// </summary>
	public class UnassignedValue
	{
		/// <summary>
		/// ToString always returns the same fixed display text.
		/// </summary>
		public UnassignedValue()
		{
		}
		
        public override string ToString()
		{
			return "Неинициализированое значение";
		}
	}
}
