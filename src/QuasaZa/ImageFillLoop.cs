/*
 * Sweeps an Image's fill from 0 up to 1 by 0.01 per physics step and snaps it back to 0 once it
 * reaches 1, so the sweep loops. It also resets to 0 whenever the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuasaZa
{
    public class ImageFillLoop : MonoBehaviour
    {
        private Image Im;

        // Use this for initialization
        void Start()
        {
            Im = this.gameObject.GetComponent<Image>();
            Im.fillAmount = 0.0f;

        }

        void OnDisable()
        {

            if (Im != null)
            {
                Im.fillAmount = 0.0f;
            }

        }

        void FixedUpdate()
        {
            if (Im.fillAmount < 1.0f)
            {
                Im.fillAmount += 0.01f;
            }
            else
            {
                Im.fillAmount = 0.0f;
            }
        }
    }
}
