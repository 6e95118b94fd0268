/*
 * License authentication outcomes: None is zero and Success is one. The remaining members are
 * numbered two to twenty-five implicitly, so inserting a member shifts every later value.
 */
namespace GalviTec.License
{
	public enum AuthenticationResult
	{
		None,
		Success,
		UndefinedHostProduct,
		NetworkDown,
		UnauthorizedProduct,
		Expiration,
		ThrowException,
		InvalidLicenseType,
		AvailableQuantityExceeds,
		WrongLicenseCode,
		WrongProductCode,
		WrongFile,
		UnauthorizedHardware,
		WrongServerPort,
		WrongServerIp,
		LicenseServerFull,
		LicenseServerDown,
		FileNotFound,
		UnauthorizedHostProduct,
		NullServerIp,
		NullServerPort,
		NullLicenseCode,
		NullMacaddress,
		NullLicenseFile,
		WrongPcDate,
		WrongProductVersion
	}
}
