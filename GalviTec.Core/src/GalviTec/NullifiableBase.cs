/*
 * Holds two private unsigned 32-bit fields, m_coreID and m_generation, which are zero until
 * assigned.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace GalviTec
{
	public partial class NullifiableBase
	{
		private uint m_coreID;

		private uint m_generation;
	}
}
