namespace openvpnlb {
    public class Linechannel {
        public string ChannelName { get; set; }
        public string ChannelType { get; set; }
    }
}
