/*
 * Describes a variable by name and data type, both as settable strings; the whole interface is
 * marked obsolete.
 */
using System;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [Obsolete("Not used any more.")]
    [ReleasedInterface()]
    public interface IAreaVariable
    {
        string Name
        {
            get;
            set;
        }

        string DataType
        {
            get;
            set;
        }
    }
}
