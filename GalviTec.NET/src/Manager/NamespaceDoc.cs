/*
 * Declares an empty, member-less internal class in the Manager namespace.
 */
using GalviTec.NET.Interop;
using static GalviTec.NET.Interop.VIZCoreBase;

namespace GalviTec.NET.Manager
{
    class NamespaceDoc
    {
    }
}
