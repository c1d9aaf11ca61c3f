/*
 * Shows the teacher lobby UI for Offline and Teacher identities and the student lobby UI for
 * everyone else.
 */
using ExitGames.Client.Photon;
using Photon.Chat;
using Photon.Realtime;
using Photon.Chat.UtilityScripts;
using UnityEngine;

namespace QuasaZa
{
    public class LobbyManager : ClassProcess
    {
        public GameObject lobbyTeacherUI;
        public GameObject lobbyStudentUI;

        void Start()
        {


            if (Singleton<UserManager>.Instance.identity == Identity.Offline ||
                Singleton<UserManager>.Instance.identity == Identity.Teacher)
            {
                lobbyTeacherUI.SetActive(true);
                lobbyStudentUI.SetActive(false);

                // Teachers and offline users skip the blink overlay: the first active object
                // tagged Blink is hidden, and nothing happens if none is found.
                GameObject obj = GameObject.FindGameObjectWithTag("Blink");
                
                if(obj != null)
                {
                    obj.SetActive(false);
                }
            }
            else
            {
                lobbyTeacherUI.SetActive(false);
                lobbyStudentUI.SetActive(true);
            }

        }


        void Update()
        {
        }
    }
}
