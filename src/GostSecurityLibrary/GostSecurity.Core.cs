using System;
using OblaNo;

namespace GostSecurityLibrary
{
    public partial class GostSecurity
    {
        /// <summary>
        /// Створює екземпляр бібліотеки, підписується на її події та ініціалізує її.
        /// Викликається конструктором; після Dispose можна викликати знову.
        /// </summary>
        public void InitializeCore()
        {
            _lib = new LibraryClass();
            _lib.CRLsDownload += LibCRLsDownload;
            _lib.ErrorLog += LibErrorLog;
            _lib.OCSPRequest += LibOCSPRequest;
            // The project keeps no user context of its own, so the library's default one is used.
            _lib.Initialize(null);
        }
    }
}
