/*
 * Fills an Image from empty toward full by fillSpeed each physics step. OnDisable empties it
 * again, so the reveal replays when the object is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuasaZa
{
    public class ImageFillShow : MonoBehaviour
    {
        private Image Im;
        public float fillSpeed = 0.02f;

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
                Im.fillAmount += fillSpeed;
            }
        }
    }
}
