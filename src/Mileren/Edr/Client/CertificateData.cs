/*
 * Keeps a given name and surname as process-wide static state that any caller can read or
 * overwrite.
 */
using System.Xml.Serialization;

namespace Mileren.Edr.Client
{
    public static class CertificateData
    {
        public static string GivenName
        {
            get
            {
                return _GivenName;
            }
            set
            {
                _GivenName = value;
            }
        }

        public static string Surname
        {
            get
            {
                return _Surname;
            }
            set
            {
                _Surname = value;
            }
        }

        /// <summary>
        /// Resets both names to empty strings, the same values the fields start with, so neither
        /// property returns null afterwards.
        /// </summary>
        public static void Clear()
        {
            _GivenName = "";
            _Surname = "";
        }

        private static string _GivenName = "";
        private static string _Surname = "";
    }

    /// <summary>
    /// Filled has value 0 and Empty 1, so a default-initialized value is Filled.
    /// </summary>
    public enum IndicationZvitEnum
    {
        Filled,
        Empty
    }
}
