// Stand-in for the host platform's core assembly: the attributes that mark released types.
using System;

namespace PELTELOR.ElreVia.Core
{
    public class StorageVersionAttribute : Attribute
    {
        public StorageVersionAttribute(string stVersion) { }
    }
}

namespace PELTELOR.ElreVia.Core.Components
{
    public class TypeGuidAttribute : Attribute
    {
        public TypeGuidAttribute(string stGuid) { }
    }

    public class ReleasedInterfaceAttribute : Attribute { }

    public class ReleasedEnumMemberAttribute : Attribute { }

    public class ReleasedDelegateAttribute : Attribute { }

    public class ReleasedClassAttribute : Attribute { }
}
