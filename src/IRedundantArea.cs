/*
 * Describes a redundant area by a read-only id, a start address held as a string and a long size;
 * FromDevDesc is settable.
 */
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [ReleasedInterface()]
    public interface IRedundantArea
    {
        long Id
        {
            get;
        }

        string Start
        {
            get;
            set;
        }

        long Size
        {
            get;
            set;
        }

        bool FromDevDesc
        {
            get;
            set;
        }
    }
}
