/*
 * Two network states, disconnected and connected, for the QuasaZa code.
 */
namespace QuasaZa
{
    /// <summary>
    /// 网络状态
    /// </summary>
    public enum NetworkState
    {
        NETSTATE_Disconnected,
        NETSTATE_Connected
    }
}
