/*
 * Exposes a non-redundant area by read-only id, object GUID, name and ObjectType; FromDevDesc is
 * the only member a caller can set.
 */
using System;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [ReleasedInterface()]
    public interface INonRedundantArea
    {
        long Id
        {
            get;
        }

        Guid ObjectGuid
        {
            get;
        }

        string Name
        {
            get;
        }

        ObjectType ObjectType
        {
            get;
        }

        bool FromDevDesc
        {
            get;
            set;
        }
    }
}
