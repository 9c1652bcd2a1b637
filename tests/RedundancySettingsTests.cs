/*
 * Unit tests for the redundancy settings object. They check that synch services are kept once per
 * pair and can be removed, and that IsEqual notices a change to a port, a wait time, the service
 * list or the nested visu TCP settings. They also check that swapping communication settings
 * exchanges each PLC1/PLC2 value while the ports stay, and that the lock timeout depends on the
 * named task under the given application. The last test builds its objects in the host's
 * ObjectManager under a fresh project handle.
 */
using System;
using PELTELOR.ElreVia.Core.Objects;
using Xunit;

namespace PELTELOR.ElreVia.Redundancy.Tests
{
    public class RedundancySettingsTests
    {
        [Fact]
        public void SynchServices_AreKeptOncePerPair()
        {
            var settings = new RedundancySettings();
            settings.AddSynchService(1, 2);
            // Adding (1, 2) a second time is a duplicate, so after (1, 3) the count is 2, not 3.
            settings.AddSynchService(1, 2);
            settings.AddSynchService(1, 3);
            Assert.Equal(2, settings.SynchServices.Count);
            settings.RemoveSynchService(1, 2);
            // Removing (1, 2) leaves only the (1, 3) entry, whose ServiceId is 3.
            Assert.Equal(3, Assert.Single(settings.SynchServices).ServiceId);
        }

        [Fact]
        public void IsEqual_ComparesEveryValue()
        {
            // Make builds an equal but separate object on each call, so each change alters its own
            // copy and is compared against an untouched one.
            static RedundancySettings Make()
            {
                var settings = new RedundancySettings { PortFirstLink = 1, IpAddressPlc1FirstLink = "plc1" };
                settings.AddSynchService(1, 2);
                // VisuSettings has to exist here because one of the changes writes to
                // VisuSettings.TCPSettings.
                settings.VisuSettings = settings.CreateVisuSettings(null);
                return settings;
            }
            Assert.True(Make().IsEqual(Make()));
            var changes = new Action<RedundancySettings>[]
            {
                s => s.PortFirstLink = 2,
                s => s.SyncWaitTime = 1,
                s => s.AddSynchService(3, 4),
                s => s.VisuSettings.TCPSettings.UseTLS = true,
            };
            foreach (Action<RedundancySettings> change in changes)
            {
                RedundancySettings other = Make();
                change(other);
                Assert.False(Make().IsEqual(other));
            }
        }

        [Fact]
        public void SwapCommunicationSettings_SwapsPairsAndKeepsPorts()
        {
            var settings = new RedundancySettings
            {
                IpAddressPlc1FirstLink = "a1", IpAddressPlc2FirstLink = "a2",
                IpAddressPlc1SecondLink = "b1", IpAddressPlc2SecondLink = "b2",
                MacAddressPlc1 = "m1", MacAddressPlc2 = "m2",
                EthercatNICSettingPlc1 = "e1", EthercatNICSettingPlc2 = "e2",
                EthercatNICSettingPlc1Redundancy = "r1", EthercatNICSettingPlc2Redundancy = "r2",
                PortFirstLink = 1, PortSecondLink = 2,
            };
            settings.SwapCommunicationSettings();
            Assert.Equal(new[] { "a2", "a1", "b2", "b1", "m2", "m1", "e2", "e1", "r2", "r1" }, new[]
            {
                settings.IpAddressPlc1FirstLink, settings.IpAddressPlc2FirstLink,
                settings.IpAddressPlc1SecondLink, settings.IpAddressPlc2SecondLink,
                settings.MacAddressPlc1, settings.MacAddressPlc2,
                settings.EthercatNICSettingPlc1, settings.EthercatNICSettingPlc2,
                settings.EthercatNICSettingPlc1Redundancy, settings.EthercatNICSettingPlc2Redundancy,
            });
            // The ports are cast to int so the tuple compares against (1, 2).
            Assert.Equal((1, 2), ((int)settings.PortFirstLink, (int)settings.PortSecondLink));
        }

        [Fact]
        public void GetLockTimeout_UsesTheTaskOfTheApplication()
        {
            int nProject = Projects.NewHandle();
            Guid app1 = ObjectManager.AddObject(nProject, Guid.Empty, "App1", new ApplicationObject()).ObjectGuid;
            Guid app2 = ObjectManager.AddObject(nProject, Guid.Empty, "App2", new ApplicationObject()).ObjectGuid;
            // App2's task is added first and has a different interval, so a lookup that ignored
            // the application could pick the wrong task.
            ObjectManager.AddObject(nProject, app2, "RedTask", new TaskObject { Interval = 50 });
            ObjectManager.AddObject(nProject, app1, "RedTask", new TaskObject { Interval = 20 });
            var settings = new RedundancySettings { RedundancyTaskName = "RedTask", StandbyWaitTime = 5 };
            // The expected 25 equals app1's task interval of 20 plus the StandbyWaitTime of 5,
            // while app2's interval of 50 would give a different value.
            Assert.Equal(25u, settings.GetLockTimeout(nProject, app1));
            // A new random Guid names no application in the project, so the lookup throws
            // RedundancyException.
            Assert.Throws<RedundancyException>(() => settings.GetLockTimeout(nProject, Guid.NewGuid()));
        }
    }
}
