/*
 * Holds one non-redundant area: id, object guid, name and type fixed at creation, plus a
 * changeable FromDevDesc flag.
 */
using System;

namespace PELTELOR.ElreVia.Redundancy
{
    public class NonRedundantArea : INonRedundantArea
    {
        public long Id { get; init; }
        public Guid ObjectGuid { get; init; }
        public string Name { get; init; }
        public ObjectType ObjectType { get; init; }
        public bool FromDevDesc { get; set; }
    }
}
