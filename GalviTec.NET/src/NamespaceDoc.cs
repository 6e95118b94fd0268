/*
 * Declares an empty class in the GalviTec.NET namespace, with no members.
 */
namespace GalviTec.NET
{
    class NamespaceDoc
    {
    }
}
