/*
 * Fades this object's Image in once isClose is set. Awake makes the Image fully transparent while
 * keeping its RGB. Each physics step then raises alpha by 0.01 until it reaches 1, which takes
 * about 100 steps, and then clears isClose.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuasaZa
{
    public class LoadScenesSetting : MonoBehaviour
    {

        /// <summary>
        /// Cached copy of the Image color; the fade writes from this copy, so RGB changes made
        /// elsewhere are overwritten while fading.
        /// </summary>
        private Color color;
        private string crtScencName;
        public bool isClose = false;

        void Awake()
        {
            color = gameObject.GetComponent<Image>().color;
            color.a = 0.0f;
            gameObject.GetComponent<Image>().color = color;
        }


        void FixedUpdate()
        {
            if (isClose)
            {
                float a = color.a;
                if (a < 1f)
                {
                    a = a + 0.01f;
                    color.a = a;
                    gameObject.GetComponent<Image>().color = color;
                }
                else
                {
                    isClose = false;
                }
            }
            else
            {

            }
        }
    }
}
