/*
 * Repeatable assembly-level attribute whose constructor takes one string and stores nothing.
 */
using System;

namespace vc.cppcli.attributes.cx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}
