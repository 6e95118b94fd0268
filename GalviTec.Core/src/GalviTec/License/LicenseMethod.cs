/*
 * Source of the license: None is zero, followed by File, Server and Token.
 */
namespace GalviTec.License
{
	public enum LicenseMethod
	{
		None,
		File,
		Server,
		Token
	}
}
