/*
 * Owns a native license object through m_license and exposes the license method and authentication
 * result recorded for it. Both Dispose paths and Destruct end in ReleaseLicense.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GalviTec.License
{
	public class LicenseAuthenticator : IDisposable
	{
		private void Destruct()
		{
			this.ReleaseLicense();
		}

		/// <summary>
		/// Frees the native object with Module1.akkc and then a 268-byte delete. Afterwards it
		/// nulls the field, so later calls do nothing and the object is freed at most once.
		/// </summary>
		private unsafe void ReleaseLicense()
		{
			if (this.m_license != null)
			{
				ShLicense* ptr = this.m_license;
				if (ptr != null)
				{
					Module1.akkc(ptr);
					Module1.delete((void*)ptr, 268U);
				}
				this.m_license = null;
			}
		}

		public LicenseMethod Method
		{
			get
			{
				return this.m_licenseMethod;
			}
		}

		public AuthenticationResult Result
		{
			get
			{
				return this.m_authenticationResult;
			}
		}

		public bool IsAuthenticated
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// True only when Result is exactly Success; every other result counts as not
				// authenticated.
				return this.m_authenticationResult == AuthenticationResult.Success;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool ValidateProductCode(ProductCode productCode)
		{
			// Only the four codes listed first are accepted. The EndUser variants and any unlisted
			// value fall through to false.
			switch (productCode)
			{
			case ProductCode.GalviTec:
			case ProductCode.GalviTec_Lite:
			case ProductCode.VIZ_3DXtend:
			case ProductCode.VIZ_3DXtend_Lite:
				return true;
			case ProductCode.GalviTec_EndUser:
			case ProductCode.GalviTec_Lite_EndUser:
			case ProductCode.VIZ_3DXtend_EndUser:
			case ProductCode.VIZ_3DXtend_Lite_EndUser:
				return false;
			default:
				return false;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches release the native license, so it is freed whether disposal comes from
			// Dispose() or from any other caller passing false.
			if (disposing)
			{
				this.ReleaseLicense();
				return;
			}
			this.ReleaseLicense();
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Resources are already released at this point, so finalization is suppressed to avoid
			// running cleanup a second time.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		private unsafe ShLicense* m_license;

		private LicenseMethod m_licenseMethod;

		private AuthenticationResult m_authenticationResult;
	}
}
