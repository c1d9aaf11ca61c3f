/*
 * Holds the current device's user identity in a singleton. InitUsersDetail reads the device's
 * unique identifier and sets identity and a prefixed user id. A connected VR camera becomes Player
 * with "S-", a connected non-VR camera becomes Master with "T-", and any other network state
 * becomes Offline with "O-".
 */
using UnityEngine;

namespace QuasaZa
{
    public class UserManager : Singleton<UserManager>
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        [HideInInspector]
        public string deviceId;

        /// <summary>
        ///  学生or老师ID
        /// </summary>
        [HideInInspector]
        public string useId;

        /// <summary>
        /// 状态:学生或者老师
        /// </summary>
        [HideInInspector]
        public Identity identity;

        public GameObject mainCamera;

        /// <summary>
        /// 当前摄像头是否是VR眼镜设备 默认是VR眼镜 
        /// </summary>
        public bool isVRCamera = true;

        public void InitUsersDetail(NetworkState netState)
        {
            // For example, a connected VR device whose identifier is abc ends with useId "S-abc".
            deviceId = SystemInfo.deviceUniqueIdentifier;

            if (netState == NetworkState.NETSTATE_Connected)
            {
                //学生用户的ID
                if (isVRCamera)
                {
                    identity = Identity.Player;
                    useId = "S-" + deviceId;
                }
                else
                {
                    identity = Identity.Master;
                    useId = "T-" + deviceId;
                }
            }
            else
            {
                identity = Identity.Offline;
                useId = "O-" + deviceId;
            }
        }
    }
}
