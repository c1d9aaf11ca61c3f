/*
 * Scrolls a subtitle vertically with iTween from start_PosY to end_PosY, both multiplied by
 * CourseUIZoomControl.screenSize.y, over time seconds. iTween calls ChangePosY on each update,
 * which changes only the local Y.
 */
using UnityEngine;

namespace QuasaZa
{
    /// <summary>
    /// 课程字幕用
    /// </summary>
    public class SubtitlePlay : MonoBehaviour
    {
        /// <summary>
        /// 结束时的Y坐标
        /// </summary>
        public float end_PosY;

        private RectTransform rect;
        public float time = 10;
        
        public float start_PosY = -100;
        public bool PlayOnAwake = false;

        void Start()
        {
            rect = GetComponent<RectTransform>();
        }

        void OnEnable()
        {
            if (PlayOnAwake)
            {
                Play();
            }
        }

        public void Play()
        {
            // Example: start_PosY -100 with screenSize.y 2 starts the tween at -200.
            iTween.ValueTo(gameObject, iTween.Hash("from", start_PosY* CourseUIZoomControl.screenSize.y, "to", end_PosY* CourseUIZoomControl.screenSize.y, "time", time, "onupdate", "ChangePosY", "onupdatetarget", gameObject));
        }

        void ChangePosY(float value)
        {
            rect.localPosition = new Vector3(rect.localPosition.x, value, rect.localPosition.z);
        }
    }
}
