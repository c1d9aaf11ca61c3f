/*
 * Empties an Image's fill from full toward zero by fillSpeed each physics step. OnDisable restores
 * it to full, so the effect replays when the object is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuasaZa
{
    public class ImageFillHide : MonoBehaviour
    {

        private Image Im;
        public float fillSpeed = 0.02f;

        // Use this for initialization
        void Start()
        {
            Im = this.gameObject.GetComponent<Image>();
            Im.fillAmount = 1.0f;
        }

        void OnDisable()
        {
            if (Im != null)
            {
                Im.fillAmount = 1.0f;
            }
        }


        void FixedUpdate()
        {
            // With the default 0.02, the fill empties in about 50 fixed steps, roughly one second
            // at the default fixed timestep.
            if (Im.fillAmount > 0)
            {
                Im.fillAmount -= fillSpeed;
            }
        }
    }
}
