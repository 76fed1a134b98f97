/*
 * KeyCarrierType holds a fixed description of one carrier type: its index, display text and login
 * flag. KeyCarrier binds such a type and a device index to a shared IKeyCarriers. It forwards key
 * reads and password changes with both indices and rethrows COM failures as GostSecurityException.
 * ToString on both classes returns the description, so they display directly in lists.
 */
using OblaNo;
using GostSecurityLibrary.Exceptions;

namespace GostSecurityLibrary
{
    /// <summary>
    /// Тип ключевого носителя
    /// </summary>
    public class KeyCarrierType
    {
        private int typeIndex;
        private string description;
        /// <summary>
        /// Only stored and returned. KeyCarrier methods pass the carrier password whether or not
        /// this flag is set.
        /// </summary>
        private bool needLogin;
        
        public KeyCarrierType(int typeIndex, string description, bool needLogin)
        {
            this.typeIndex = typeIndex;
            this.description = description;
            this.needLogin = needLogin;
        }

        public int TypeIndex
        {
            get { return this.typeIndex; }
        }

        public string Description
        {
            get { return this.description; }
        }

        public bool NeedLogin
        {
            get { return this.needLogin; }
        }

        public override string ToString()
        {
            return this.description;
        }
    }

	/// <summary>
	/// Ключевой носитель
	/// </summary>
	public class KeyCarrier
	{
		private IKeyCarriers keyCarriers;
		private KeyCarrierType carrierType;
        /// <summary>
        /// Identifies the device within its carrier type and is passed unchanged as the second
        /// index of every call.
        /// </summary>
        private int deviceIndex;
		private string description;
		internal KeyCarrier(IKeyCarriers keyCarriers, KeyCarrierType carrierType, int deviceIndex, string description)
		{
			this.keyCarriers = keyCarriers;
			this.carrierType = carrierType;
            this.deviceIndex = deviceIndex;
			this.description = description;
		}

		public IPrivateKey ReadPrivateKey(string carrierPassword, string password)
		{
			try
			{
                // Makes the same call as GostSecurity.ReadKey, but here a COM failure is rethrown
                // as GostSecurityException carrying the COM code.
                return this.keyCarriers.ReadPrivateKey(this.carrierType.TypeIndex, this.deviceIndex, carrierPassword, password);
			}
			catch (System.Runtime.InteropServices.COMException ComEx)
			{
                throw new GostSecurityException(ComEx);
			}
		}

		public void ChangeKeyPassword(string carrierPassword, string oldPassword, string newPassword)
		{
			try
			{
				// All three passwords are passed through as given. The old key password must match
				// for the library call to succeed.
				this.keyCarriers.ChangeKeyPassword(this.carrierType.TypeIndex, this.deviceIndex, carrierPassword, oldPassword, newPassword);
			}
			catch (System.Runtime.InteropServices.COMException ComEx)
			{
				throw new GostSecurityException(ComEx);
			}
		}

		public KeyCarrierType CarrierType
		{
			get { return this.carrierType; }
		}

        /// <summary>
        /// Ім'я носія
        /// </summary>
		public string Description
		{
			get { return this.description; }
		}

		public override string ToString()
		{
			return this.Description;
		}
	}
}
