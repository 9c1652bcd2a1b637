/*
 * Declares visualization redundancy settings: an enable flag, line type, command repeat count,
 * timeouts and heartbeat. The TCP details live in a separate object, which CreateVisuSettingsTCP
 * returns.
 */
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy.VisuRedundancy
{
    [TypeGuid("{D9A56451-4244-48D5-95ED-8C84F79EDF13}")]
    public enum EVisuRedundancyLine
    {
        /// <summary>
        /// TCP is the only member and gets value 0 by default numbering.
        /// </summary>
        [ReleasedEnumMember()]
        TCP,
    }

    [ReleasedInterface()]
    public interface IVisuRedundancySettings
    {
        bool Enabled { get; set; }
        EVisuRedundancyLine LineType { get; set; }
        byte CmdRepeat { get; set; }
        uint RcvTimeout { get; set; }
        uint TrsTimeout { get; set; }
        uint HeartBeatTime { get; set; }
        uint WebVisuCmdTimeout { get; set; }
        bool UseSeamlessDwn { get; set; }
        IVisuRedundancySettingsTCP TCPSettings { get; set; }
        IVisuRedundancySettingsTCP CreateVisuSettingsTCP();
        bool IsEqual(IVisuRedundancySettings settings);
        IRedundancyObject RedundObj { get; set; }
    }
}
