/*
 * Lets a plug-in add its own tags to the redundancy connection settings and read them back, keyed
 * by a vendor-specific ushort ID.
 */
using PELTELOR.ElreVia.Core.Components;
using PELTELOR.ElreVia.Core.Online;

namespace PELTELOR.ElreVia.Redundancy
{
    [ReleasedInterface()]
    public interface ICustomRedundancyConnectionSettingsTagProvider
    {
        ushort VendorSpecificTagID
        {
            get;
        }

        void WriteCustomRedundancyConnectionSettingsTags(IComplexNodeWriter complexNodeForAddingCustomTags, IRedundancySettings settings, bool bPlc1);

        /// <summary>
        /// Settings is passed by ref, so a reader may replace the instance it was given.
        /// </summary>
        bool ReadCustomRedundancyConnectionSettingsTags(IServiceTagReader reader, ref IRedundancySettings settings);
    }
}
