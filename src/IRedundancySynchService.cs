/*
 * Names one synch service by a UInt16 service group and a UInt16 service id, both settable.
 */
using System;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [ReleasedInterface()]
    public interface IRedundancySynchService
    {
        UInt16 ServiceGroup
        {
            get;
            set;
        }

        UInt16 ServiceId
        {
            get;
            set;
        }
    }
}
