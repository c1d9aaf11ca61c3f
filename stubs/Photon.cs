// Stand-in for the Photon game-server SDK: the namespaces LobbyManager names, each with one
// empty marker type so that a referencing assembly sees the namespace. Nothing of it is called.
namespace ExitGames.Client.Photon
{
    internal static class PhotonSdkStandIn
    {
    }
}

namespace Photon.Chat
{
    internal static class PhotonSdkStandIn
    {
    }
}

namespace Photon.Chat.UtilityScripts
{
    internal static class PhotonSdkStandIn
    {
    }
}

namespace Photon.Realtime
{
    internal static class PhotonSdkStandIn
    {
    }
}
