/*
 * Defines one int-backed enum of status and error codes for the CiG wrapper; Default is -1 and
 * Null is 0, so the two are separate members.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.CiG
{
	#region Error
	public enum Error: int
		{
		Default			= -1,
		Invalid			= 0xFFFF,
        ProtocolVersion = 0xFFFE,
		Maintenance		= 0x4100,
		TandC			= 0x4200,
		ErrorConnect	= 0x8100,
		ErrorHTTP		= 0x8200,
		ErrorProxy		= 0x8300,

		/// <summary>
		/// ProxyEstablished and ErrorProxy share the 0x83 high byte, as the 0x84 and 0x88 codes
		/// share theirs.
		/// </summary>
		ProxyEstablished= 0x8301,
		ErrorCAPI		= 0x8400,
		ErrorCAPITimeout= 0x8401,
		ErrorSystem		= 0x8800,
		ErrorCannotWrite= 0x8801,
		ErrorFileNotFound=0x8802,

		UrlUnknown		= 0x2100,
		BrowserUnknown	= 0x2200,
		ErroeDownloadMIME=0x1102,
		ErrorDownloadSize=0x1101,

		UploadContinue  = 0x03E7,
		RegistrationType= 0x0100,
		Success			= 0x1,
		Cancel			= 0x3,
		Null			= 0x0,
		BufferShort		= 0x2,
		ParameterTooLong=0x6,
		LoginCancel		= 0x7
	}
	#endregion
}
