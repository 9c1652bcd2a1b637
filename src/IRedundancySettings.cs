/*
 * Declares the settings for a redundant pair of PLCs. There are two communication links, each with
 * one IP address per PLC and a single port, plus wait times, a task name, fieldbus flags and a
 * list of synch services. The numbered interfaces IRedundancySettings2 to IRedundancySettings6
 * each extend the one before. A class exposing the last one must therefore implement every member
 * of the chain, and a caller holding only the base type needs a cast to reach the later members.
 */
using System;
using System.Collections.Generic;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [ReleasedInterface()]
    public interface IRedundancySettings
    {
        #region Properties

        string IpAddressPlc1FirstLink
        {
            get;
            set;
        }

        string IpAddressPlc2FirstLink
        {
            get;
            set;
        }

        UInt16 PortFirstLink
        {
            get;
            set;
        }

        bool UseSecondLink
        {
            get;
            set;
        }

        string IpAddressPlc1SecondLink
        {
            get;
            set;
        }

        string IpAddressPlc2SecondLink
        {
            get;
            set;
        }

        UInt16 PortSecondLink
        {
            get;
            set;
        }

        uint StandbyWaitTime
        {
            get;
            set;
        }

        string RedundancyTaskName
        {
            get;
            set;
        }

        /// <summary>
        /// Each entry is a group and id pair, the same two UInt16 values that AddSynchService and
        /// RemoveSynchService take.
        /// </summary>
        List<IRedundancySynchService> SynchServices
        {
            get;
            set;
        }

        bool Ethercat
        {
            get;
            set;
        }

        string EthercatNICSettingPlc1
        {
            get;
            set;
        }

        string EthercatNICSettingPlc2
        {
            get;
            set;
        }

        bool Profibus
        {
            get;
            set;
        }

        #endregion Properties

        #region Public methods

        bool IsEqual(IRedundancySettings settings);

        /// <summary>
        /// The lock timeout depends on a project handle and an application GUID, not only on the
        /// stored properties.
        /// </summary>
        UInt32 GetLockTimeout(int nProjectHandle, Guid appGuid);

        void AddSynchService(UInt16 usServiceGroup, UInt16 usServiceId);

        void RemoveSynchService(UInt16 usServiceGroup, UInt16 usServiceId);

        #endregion Public methods
    }

    [ReleasedInterface()]
    public interface IRedundancySettings2 : IRedundancySettings
    {
        /// <summary>
        /// MAC addresses are strings, one per PLC, like the IP addresses.
        /// </summary>
        string MacAddressPlc1
        {
            get;
            set;
        }

        string MacAddressPlc2
        {
            get;
            set;
        }
    }

    [ReleasedInterface()]
    public interface IRedundancySettings3 : IRedundancySettings2
    {
        bool TransmitSynchServices
        {
            get;
            set;
        }
    }

    [ReleasedInterface()]
    public interface IRedundancySettings4 : IRedundancySettings3
    {
        string EthercatNICSettingPlc1Redundancy
        {
            get;
            set;
        }

        string EthercatNICSettingPlc2Redundancy
        {
            get;
            set;
        }
    }

    [ReleasedInterface()]
    public interface IRedundancySettings5 : IRedundancySettings4
    {
        void SwapCommunicationSettings();

        uint SyncWaitTime
        {
            get;
            set;
        }
    }

    [ReleasedInterface()]
    public interface IRedundancySettings6 : IRedundancySettings5
    {
        VisuRedundancy.IVisuRedundancySettings VisuSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Takes the redundancy object that IVisuRedundancySettings also carries as RedundObj.
        /// </summary>
        VisuRedundancy.IVisuRedundancySettings CreateVisuSettings(IRedundancyObject redundObj);
    }
}
