/*
 * Describes an obsolete registered area by a read-only id, application GUID and AreaType. It also
 * holds a settable object GUID, a list of IAreaVariable entries (also obsolete) and a RegisterGVL
 * flag.
 */
using System;
using System.Collections.Generic;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [Obsolete("Not used any more.")]
    [ReleasedInterface()]
    public interface IRegisteredArea
    {
        long Id
        {
            get;
        }

        Guid AppGuid
        {
            get;
        }

        AreaType Type
        {
            get;
        }

        Guid ObjectGuid
        {
            get;
            set;
        }

        List<IAreaVariable> Variables
        {
            get;
            set;
        }

        bool RegisterGVL
        {
            get;
            set;
        }
    }
}
