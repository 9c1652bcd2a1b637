/*
 * One synch service entry, identified by its group and id pair.
 */
using System;

namespace PELTELOR.ElreVia.Redundancy
{
    public class RedundancySynchService : IRedundancySynchService
    {
        public UInt16 ServiceGroup { get; set; }
        public UInt16 ServiceId { get; set; }
    }
}
