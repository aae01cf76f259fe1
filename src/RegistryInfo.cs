/*
 * Plain data object holding text settings for dialing, host identity, network address, port and
 * route values, plus the IsGSP flag. It carries no behaviour or validation of its own.
 */
namespace zentavel.qj.anzhuang
{
    public class RegistryInfo
    {
        public string type { get; set; }
        public string DialCenter { get; set; }
        public string DialPasswor { get; set; }
        public string DialPhoneNumber { get; set; }
        public string DialUserName { get; set; }

        public string HosName { get; set; }
        public string HosNo { get; set; }

        public string SubHosNo { get; set; }
        public string HostAddress { get; set; }
        public string HostPort { get; set; }
        public string IcReadPort { get; set; }
        public string IpRouteAddress { get; set; }
        public bool IsGSP { get; set; }
    }
}
