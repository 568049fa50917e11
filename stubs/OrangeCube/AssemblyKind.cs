// Stand-in for the OrangeCube library: the kind an assembly declares itself to be.
using System;

namespace OrangeCube
{
    public enum AssemblyKind
    {
        Library,
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyKindAttribute : Attribute
    {
        public AssemblyKind Kind { get; }

        public AssemblyKindAttribute(AssemblyKind kind)
        {
            Kind = kind;
        }
    }
}
