/*
 * Lists what a non-redundant area can refer to (nothing, a POU or a GVL), stored as ushort values
 * 0, 1 and 2.
 */
using PELTELOR.ElreVia.Core;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [TypeGuidAttribute("{E7BE878F-8348-44de-94D7-C27D4E29939A}")]
    [StorageVersion("3.4.0.0")]
    public enum ObjectType : ushort
    {
        [ReleasedEnumMember()]
        None = 0,
        [ReleasedEnumMember()]
        POU = 1,
        [ReleasedEnumMember()]
        GVL = 2
    }
}
