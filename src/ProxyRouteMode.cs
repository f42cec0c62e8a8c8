namespace openvpnlb {
    public enum ProxyRouteMode {
        Global,
        ForeignOnly
    }
}
