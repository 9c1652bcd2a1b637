/*
 * Enumerates three area kinds (input, synchro and output), stored as ushort values 0, 1 and 2.
 */
using PELTELOR.ElreVia.Core;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [TypeGuidAttribute("{35AD9E82-694E-4410-8F85-FA8483E376B4}")]
    [StorageVersion("3.4.0.0")]
    public enum AreaType : ushort
    {
        [ReleasedEnumMember()]
        AREA_INPUT = 0,
        [ReleasedEnumMember()]
        AREA_SYNCHRO = 1,
        [ReleasedEnumMember()]
        AREA_OUTPUT = 2
    }
}
