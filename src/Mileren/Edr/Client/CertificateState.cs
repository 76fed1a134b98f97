namespace Mileren.Edr.Client
{
	/// <summary>
	/// Коды бланков. Относятся к многострочному домену CERTIFICATE_STATE
	/// </summary>
	public enum CertificateState
	{
		/// <summary>
		/// No state has been set.
		/// </summary>
		None = 0,

		Printed = 1,
        
        PrintDenied = 2,

        NeedForming = 3,

        DontNeedForming = 4
	}
}
