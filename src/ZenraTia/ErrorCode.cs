/*
 * Names result codes as an int-backed enum, so a raw int result can be cast to a named value.
 * Success is zero, and every failure code shares the 0x8004 high word. The low word is grouped by
 * the areas the inline comments name: 0x0001–0x000D general, 0x0011 key media, 0x0021 PKI, 0x0031
 * certificate handling, 0x0041 TSP, 0x0051 OCSP and 0x0061 LDAP. The two catch-all codes sit at
 * the top of the range.
 */
namespace ZenraTia
{
    /// <summary>
    /// Backed by int to match the signed HRESULT that COMException.ErrorCode reports, so a caught
    /// exception's code can be cast straight to this type.
    /// </summary>
    public enum ErrorCode : int
    {
	    euErrNone				                =0,
        /// <summary>
        /// The unchecked cast is needed because 0x8004FFFF is above int.MaxValue; it wraps to a
        /// negative int, as every failure code here does. Example: 0x80040001 becomes -2147221503.
        /// </summary>
        euErrUnknown                            =unchecked((int)0x8004FFFFL),
        euErrNotSupported                       =unchecked((int)0x8004FFFEL),

	    /// <summary>
	    /// Numbering restarts within each group and leaves gaps, such as 0x0E–0x10. Casting an
	    /// unlisted code still succeeds and yields an enum value with no name.
	    /// </summary>
	    euErrNotInitialized						=unchecked((int)0x80040001L),
	    euErrBadParameter						=unchecked((int)0x80040002L),
	    euErrLibraryLoad						=unchecked((int)0x80040003L),
	    euErrReadSettings						=unchecked((int)0x80040004L),
        euErrTransmitRequest                    =unchecked((int)0x80040005L),
        euErrMemoryAllocation                   =unchecked((int)0x80040006L),
        euErrEndOfEnum                          =unchecked((int)0x80040007L),
        euErrProxyNotAuth                       =unchecked((int)0x80040008L),
        euErrNoGUI                              =unchecked((int)0x80040009L),
        euErrDownloadFile                       =unchecked((int)0x8004000AL),
        euErrWriteSettings                      =unchecked((int)0x8004000BL),
        euErrCanceledByGUI                      =unchecked((int)0x8004000CL),
        euErrOfflineMode                        =unchecked((int)0x8004000DL),

	    //Key media errors
	    euErrKeyMediasFailed                    =unchecked((int)0x80040011L),    
	    euErrKeyMediasAccessFailed              =unchecked((int)0x80040012L),
	    euErrKeyMediasReadFailed                =unchecked((int)0x80040013L),    
	    euErrKeyMediasWriteFailed               =unchecked((int)0x80040014L),
	    euErrKeyMediasReadOnly			        =unchecked((int)0x80040015L),
	    euErrKeyMediasDeleteFailed              =unchecked((int)0x80040016L),
	    euErrKeyMediasClearFailed		        =unchecked((int)0x80040017L),
        euErrKeyBadPrivateKey                   =unchecked((int)0x80040018L),

        //PKI errors
	    euErrPKIFormatsFailed                   =unchecked((int)0x80040021L),    
	    euErrCSPFailed			                =unchecked((int)0x80040022L),
	    euErrBadSignature		                =unchecked((int)0x80040023L),
	    euErrAuthFailed				            =unchecked((int)0x80040024L),
	    euErrNotReceiver			            =unchecked((int)0x80040025L),
        //Certificate handling
	    euErrStorageFailed			            =unchecked((int)0x80040031L),
	    euErrBadCert				            =unchecked((int)0x80040032L),
	    euErrCertNotFound			            =unchecked((int)0x80040033L),
	    euErrInvalidCertTime		            =unchecked((int)0x80040034L),
	    euErrCertInCRL				            =unchecked((int)0x80040035L),
	    euErrBadCRL					            =unchecked((int)0x80040036L),
	    euErrNoValidCRLs			            =unchecked((int)0x80040037L),

        //TSP Errors
	    euErrGetTimeStamp			            =unchecked((int)0x80040041L),
	    euErrBadTSPResponse			            =unchecked((int)0x80040042L),
	    euErrTSPCertNotFound		            =unchecked((int)0x80040043L),
	    euErrInvalidTSPCert			            =unchecked((int)0x80040044L),

        //OCSP Errors
	    euErrGetOCSPStatus			            =unchecked((int)0x80040051L),
	    euErrBadOCSPResponse		            =unchecked((int)0x80040052L),
	    euErrCertBadByOCSP			            =unchecked((int)0x80040053L),
	    euErrOCSPCertNotFound		            =unchecked((int)0x80040054L),
	    euErrInvalidOCSPCert		            =unchecked((int)0x80040055L),

        //LDAP Errors
        euErrLDAPError                          =unchecked((int)0x80040061L)
    }
}
