/*
 * Holds the settings of one redundancy object: paired Plc1 and Plc2 communication values for a
 * first and an optional second link, fieldbus values, wait times, the redundancy task's name, a
 * list of synch services and the visu settings. IsEqual compares these by value, GetLockTimeout
 * looks the named task up in the project tree, and Copy gives RedundancyObject.Clone an
 * independent instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELTELOR.ElreVia.Core.Objects;
using PELTELOR.ElreVia.Redundancy.VisuRedundancy;

namespace PELTELOR.ElreVia.Redundancy
{
    public class RedundancySettings : IRedundancySettings6
    {
        #region Properties

        public string IpAddressPlc1FirstLink { get; set; }
        public string IpAddressPlc2FirstLink { get; set; }
        public UInt16 PortFirstLink { get; set; }
        public bool UseSecondLink { get; set; }
        public string IpAddressPlc1SecondLink { get; set; }
        public string IpAddressPlc2SecondLink { get; set; }
        public UInt16 PortSecondLink { get; set; }
        public uint StandbyWaitTime { get; set; }
        public string RedundancyTaskName { get; set; }
        public List<IRedundancySynchService> SynchServices { get; set; } = new List<IRedundancySynchService>();
        public bool Ethercat { get; set; }
        public string EthercatNICSettingPlc1 { get; set; }
        public string EthercatNICSettingPlc2 { get; set; }
        public bool Profibus { get; set; }
        public string MacAddressPlc1 { get; set; }
        public string MacAddressPlc2 { get; set; }
        public bool TransmitSynchServices { get; set; }
        public string EthercatNICSettingPlc1Redundancy { get; set; }
        public string EthercatNICSettingPlc2Redundancy { get; set; }
        public uint SyncWaitTime { get; set; }
        public IVisuRedundancySettings VisuSettings { get; set; }

        #endregion Properties

        #region Public methods

        public bool IsEqual(IRedundancySettings settings)
        {
            // Any settings object that is not an IRedundancySettings6 is unequal; strings compare
            // case-sensitively.
            return settings is IRedundancySettings6 other
                && IpAddressPlc1FirstLink == other.IpAddressPlc1FirstLink
                && IpAddressPlc2FirstLink == other.IpAddressPlc2FirstLink
                && PortFirstLink == other.PortFirstLink
                && UseSecondLink == other.UseSecondLink
                && IpAddressPlc1SecondLink == other.IpAddressPlc1SecondLink
                && IpAddressPlc2SecondLink == other.IpAddressPlc2SecondLink
                && PortSecondLink == other.PortSecondLink
                && StandbyWaitTime == other.StandbyWaitTime
                && RedundancyTaskName == other.RedundancyTaskName
                && SynchServices.Select(s => (s.ServiceGroup, s.ServiceId)).SequenceEqual(other.SynchServices.Select(s => (s.ServiceGroup, s.ServiceId)))
                && Ethercat == other.Ethercat
                && EthercatNICSettingPlc1 == other.EthercatNICSettingPlc1
                && EthercatNICSettingPlc2 == other.EthercatNICSettingPlc2
                && Profibus == other.Profibus
                && MacAddressPlc1 == other.MacAddressPlc1
                && MacAddressPlc2 == other.MacAddressPlc2
                && TransmitSynchServices == other.TransmitSynchServices
                && EthercatNICSettingPlc1Redundancy == other.EthercatNICSettingPlc1Redundancy
                && EthercatNICSettingPlc2Redundancy == other.EthercatNICSettingPlc2Redundancy
                && SyncWaitTime == other.SyncWaitTime
                && (VisuSettings == null ? other.VisuSettings == null : VisuSettings.IsEqual(other.VisuSettings));
        }

        public UInt32 GetLockTimeout(int nProjectHandle, Guid appGuid)
        {
            // The task must have the RedundancyTaskName name, matched case-sensitively, and the
            // given application as its nearest application; the first such task found is used.
            IMetaObject task = ObjectManager.GetObjects(nProjectHandle).FirstOrDefault(mo => mo.Object is ITaskObject
                && mo.Name == RedundancyTaskName && ObjectManager.GetApplicationGuid(nProjectHandle, mo.ObjectGuid) == appGuid);
            if (task == null)
            {
                throw new RedundancyException($"Redundancy task '{RedundancyTaskName}' not found in application {appGuid}.");
            }
            // Example: Interval 20 plus StandbyWaitTime 100 gives 120; the uint sum wraps on
            // overflow in an unchecked context.
            return ((ITaskObject)task.Object).Interval + StandbyWaitTime;
        }

        public void AddSynchService(UInt16 usServiceGroup, UInt16 usServiceId)
        {
            // Adds nothing when the pair is already in the list.
            if (!SynchServices.Any(s => s.ServiceGroup == usServiceGroup && s.ServiceId == usServiceId))
            {
                SynchServices.Add(new RedundancySynchService { ServiceGroup = usServiceGroup, ServiceId = usServiceId });
            }
        }

        public void RemoveSynchService(UInt16 usServiceGroup, UInt16 usServiceId)
        {
            // Removes every entry with this pair; nothing happens if none matches.
            SynchServices.RemoveAll(s => s.ServiceGroup == usServiceGroup && s.ServiceId == usServiceId);
        }

        /// <summary>
        /// Exchanges each Plc1 value with its Plc2 counterpart; ports, UseSecondLink, Ethercat,
        /// Profibus and the wait times stay as they are.
        /// </summary>
        public void SwapCommunicationSettings()
        {
            (IpAddressPlc1FirstLink, IpAddressPlc2FirstLink) = (IpAddressPlc2FirstLink, IpAddressPlc1FirstLink);
            (IpAddressPlc1SecondLink, IpAddressPlc2SecondLink) = (IpAddressPlc2SecondLink, IpAddressPlc1SecondLink);
            (MacAddressPlc1, MacAddressPlc2) = (MacAddressPlc2, MacAddressPlc1);
            (EthercatNICSettingPlc1, EthercatNICSettingPlc2) = (EthercatNICSettingPlc2, EthercatNICSettingPlc1);
            (EthercatNICSettingPlc1Redundancy, EthercatNICSettingPlc2Redundancy) = (EthercatNICSettingPlc2Redundancy, EthercatNICSettingPlc1Redundancy);
        }

        public IVisuRedundancySettings CreateVisuSettings(IRedundancyObject redundObj)
        {
            // The new settings are not stored in VisuSettings; the caller assigns them, as the
            // RedundancyObject constructor does.
            var visuSettings = new VisuRedundancySettings { RedundObj = redundObj };
            visuSettings.TCPSettings = visuSettings.CreateVisuSettingsTCP();
            return visuSettings;
        }

        #endregion Public methods

        /// <summary>
        /// A copy with its own synch services and visu settings, the visu settings bound to redundObj.
        /// </summary>
        internal RedundancySettings Copy(IRedundancyObject redundObj)
        {
            // Strings and numbers can be shared after MemberwiseClone; only the service list and
            // the visu settings need new instances.
            var copy = (RedundancySettings)MemberwiseClone();
            // New service objects, so AddSynchService or RemoveSynchService on the copy leaves the
            // original list unchanged.
            copy.SynchServices = SynchServices.Select(s => (IRedundancySynchService)new RedundancySynchService { ServiceGroup = s.ServiceGroup, ServiceId = s.ServiceId }).ToList();
            // VisuSettings must be a VisuRedundancySettings or null; the copy is rebound to
            // redundObj.
            copy.VisuSettings = ((VisuRedundancySettings)VisuSettings)?.Copy(redundObj);
            return copy;
        }
    }
}
