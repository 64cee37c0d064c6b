/*
 * Defines an attribute for classes or structs that is allowed once per type and is not inherited.
 */
using System;

namespace Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    sealed class SingleUseAttribute : Attribute
    {
    }
}
