/*
 * Visu redundancy settings of one redundancy object, holding nested TCP settings and RedundObj, a
 * reference back to the owning object. IsEqual leaves RedundObj out, so copies bound to different
 * objects can still compare equal.
 */
namespace PELTELOR.ElreVia.Redundancy.VisuRedundancy
{
    public class VisuRedundancySettings : IVisuRedundancySettings
    {
        public bool Enabled { get; set; }
        /// <summary>
        /// New instances start with the TCP line type.
        /// </summary>
        public EVisuRedundancyLine LineType { get; set; } = EVisuRedundancyLine.TCP;
        public byte CmdRepeat { get; set; }
        public uint RcvTimeout { get; set; }
        public uint TrsTimeout { get; set; }
        public uint HeartBeatTime { get; set; }
        public uint WebVisuCmdTimeout { get; set; }
        public bool UseSeamlessDwn { get; set; }
        public IVisuRedundancySettingsTCP TCPSettings { get; set; }
        public IRedundancyObject RedundObj { get; set; }

        public IVisuRedundancySettingsTCP CreateVisuSettingsTCP()
        {
            // Returns a fresh object with default values without storing it in TCPSettings.
            return new VisuRedundancySettingsTCP();
        }

        public bool IsEqual(IVisuRedundancySettings settings)
        {
            // Null is unequal; TCP settings count as equal when both are null or when they compare
            // equal.
            return settings != null
                && Enabled == settings.Enabled
                && LineType == settings.LineType
                && CmdRepeat == settings.CmdRepeat
                && RcvTimeout == settings.RcvTimeout
                && TrsTimeout == settings.TrsTimeout
                && HeartBeatTime == settings.HeartBeatTime
                && WebVisuCmdTimeout == settings.WebVisuCmdTimeout
                && UseSeamlessDwn == settings.UseSeamlessDwn
                && (TCPSettings == null ? settings.TCPSettings == null : TCPSettings.IsEqual(settings.TCPSettings));
        }

        internal VisuRedundancySettings Copy(IRedundancyObject redundObj)
        {
            // The shallow copy still points at the original's TCP settings and owner, so both are
            // replaced below.
            var copy = (VisuRedundancySettings)MemberwiseClone();
            copy.RedundObj = redundObj;
            // TCPSettings must be a VisuRedundancySettingsTCP or null.
            copy.TCPSettings = ((VisuRedundancySettingsTCP)TCPSettings)?.Copy();
            return copy;
        }
    }
}
