/*
 * Rescales laid-out UI elements from a 1600 by 900 design size to the current screen size. It
 * adjusts rect offsets, box collider width and height, and text font size.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace QuasaZa
{
    public class CourseUIZoomControl : MonoBehaviour
    {
        public static Vector2 screenSize = new Vector2(1, 1);

        void Awake()
        {
        }


        public static void UIZoom(Transform[] TF)
        {
            // For example, at 1920 by 1080 both factors are 1.2, so a 20-point font becomes 24;
            // the int cast truncates fractional sizes.
            screenSize = new Vector2((float)Screen.width / 1600, (float)Screen.height / 900);

            Debug.Log(screenSize.x + " " + screenSize.y);

            // Each call multiplies the current values, so calling it twice on the same transforms
            // scales them twice. Collider depth is left unchanged.
            foreach (Transform tf in TF)
            {
                if (tf.GetComponent<RectTransform>() != null)
                {
                    RectTransform rT = tf.GetComponent<RectTransform>();

                    rT.offsetMax = new Vector2(rT.offsetMax.x * screenSize.x, rT.offsetMax.y * screenSize.y);
                    rT.offsetMin = new Vector2(rT.offsetMin.x * screenSize.x, rT.offsetMin.y * screenSize.y);
                }
                if (tf.GetComponent<BoxCollider>() != null)
                {
                    tf.GetComponent<BoxCollider>().size = new Vector3(tf.GetComponent<BoxCollider>().size.x * screenSize.x, tf.GetComponent<BoxCollider>().size.y * screenSize.y, tf.GetComponent<BoxCollider>().size.z);
                }

                if (tf.GetComponent<UnityEngine.UI.Text>() != null)
                {
                    tf.GetComponent<UnityEngine.UI.Text>().fontSize = (int)(tf.GetComponent<UnityEngine.UI.Text>().fontSize * screenSize.x);
                }


            }
        }
    }
}
