/*
 * Converts between Identity values and the string codes "master" and "player". Both directions
 * fall back to Player, so an unknown string maps to Identity.Player and any other enum value, such
 * as Offline, maps to "player".
 */
using UnityEngine;

namespace QuasaZa
{
    public class CommonUtile
    {
        public static Identity String2Identity(string str)
        {
            switch (str)
            {
                case "master":
                    return Identity.Master;
                case "player":
                    return Identity.Player;
                default:
                    return Identity.Player;//学生默认
            }
        }

        public static string Identity2String(Identity ide)
        {
            switch (ide)
            {
                case Identity.Master:
                    return "master";
                case Identity.Player:
                    return "player";
                default:
                    return "player";//学生默认
            }
        }
    }
}
