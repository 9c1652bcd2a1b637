/*
 * TCP part of the visu redundancy settings: two switch-over endpoints, two connection timeouts,
 * TLS and certificate options and a flag. Every member is a string, a number or a flag, so a
 * shallow copy is already independent of the original.
 */
using System;

namespace PELTELOR.ElreVia.Redundancy.VisuRedundancy
{
    public class VisuRedundancySettingsTCP : IVisuRedundancySettingsTCP
    {
        public string IpAddressSwitchOver1 { get; set; }
        public UInt16 PortSwitchOver1 { get; set; }
        public string IpAddressSwitchOver2 { get; set; }
        public UInt16 PortSwitchOver2 { get; set; }
        public uint ConnLineBreakTimeout { get; set; }
        public uint ConnActiveTimeout { get; set; }
        public bool UseTLS { get; set; }
        public bool UseCertificate { get; set; }
        public string Plc1CertificateName { get; set; }
        public string Plc2CertificateName { get; set; }
        public bool UseRedundParam { get; set; }

        public bool IsEqual(IVisuRedundancySettingsTCP settings)
        {
            // Null is unequal; strings compare case-sensitively.
            return settings != null
                && IpAddressSwitchOver1 == settings.IpAddressSwitchOver1
                && PortSwitchOver1 == settings.PortSwitchOver1
                && IpAddressSwitchOver2 == settings.IpAddressSwitchOver2
                && PortSwitchOver2 == settings.PortSwitchOver2
                && ConnLineBreakTimeout == settings.ConnLineBreakTimeout
                && ConnActiveTimeout == settings.ConnActiveTimeout
                && UseTLS == settings.UseTLS
                && Plc1CertificateName == settings.Plc1CertificateName
                && Plc2CertificateName == settings.Plc2CertificateName
                && UseRedundParam == settings.UseRedundParam;
        }

        internal VisuRedundancySettingsTCP Copy()
        {
            // Enough for an independent copy because no member is a mutable reference type.
            return (VisuRedundancySettingsTCP)MemberwiseClone();
        }
    }
}
