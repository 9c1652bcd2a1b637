/*
 * Declares TCP settings for visualization redundancy: two switchover endpoints (each an IP string
 * with a UInt16 port), connection timeouts, TLS, one certificate name per PLC and an equality
 * check.
 */
using System;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy.VisuRedundancy
{
    [ReleasedInterface]
    public interface IVisuRedundancySettingsTCP
    {
        string IpAddressSwitchOver1 { get; set; }
        UInt16 PortSwitchOver1 { get; set; }
        string IpAddressSwitchOver2 { get; set; }
        UInt16 PortSwitchOver2 { get; set; }
        uint ConnLineBreakTimeout { get; set; }
        uint ConnActiveTimeout { get; set; }
        bool UseTLS { get; set; }
        /// <summary>
        /// Marked obsolete, so any use produces a compiler warning.
        /// </summary>
        [Obsolete("Don't used anymore")]
        bool UseCertificate { get; set; }
        string Plc1CertificateName { get; set; }
        string Plc2CertificateName { get; set; }
        bool UseRedundParam { get; set; }
        bool IsEqual(IVisuRedundancySettingsTCP settings);
    }
}
