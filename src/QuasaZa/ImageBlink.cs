/*
 * Flashes the Image on this object on a one-second cycle, keeping its RGB and setting alpha to 1
 * for the first half second and 0 for the second half.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuasaZa
{
    public class ImageBlink : MonoBehaviour
    {
        private GameObject go;
        private Color color;    //  颜色
        private float timer = 0;

        // Use this for initialization
        void Start()
        {
            color = gameObject.GetComponent<Image>().color;
        }

        // Update is called once per frame
        void Update()
        {
            timer += Time.deltaTime;
            // At exactly 0.5 or 1.0 no branch sets alpha, so the previous value stays for that
            // frame; once timer passes 1 it resets to 0.
            if (timer < 0.5)
            {
                color.a = 1;
            }
            else if (0.5 < timer && timer < 1)
            {
                color.a = 0;
            }
            else if (timer > 1)
            {
                timer = 0;
            }
            gameObject.GetComponent<Image>().color = color;
        }
    }
}
