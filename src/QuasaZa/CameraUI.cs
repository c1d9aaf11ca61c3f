/*
 * Shows an averaged frame rate in the top-left corner. Update counts frames and elapsed time. Once
 * more than _fpsMeasuringDelta seconds pass, it stores frames divided by time and starts a new
 * window. OnGUI draws the last stored value.
 */
using UnityEngine;

namespace QuasaZa
{
    public class CameraUI : MonoBehaviour
    {
        float _timePassed;

        //帧率采样时间
        public float _fpsMeasuringDelta = 2.0f;
        private int _frameCount = 0;
        private float _showFPS = 0.0f;

        void Start()
        {
            _timePassed = 0.0f;
        }

        void Update()
        {
            _frameCount++;
            _timePassed += Time.deltaTime;
            // Measure average frames per second
            if (_timePassed > _fpsMeasuringDelta)
            {
                // For example, 122 frames over 2.03 s gives about 60.1. Until the first window
                // closes, the label shows 0.
                _showFPS = _frameCount / _timePassed;
                _timePassed = 0.0f;
                _frameCount = 0;
            }

        }

        void OnGUI()
        {
            GUIStyle style = new GUIStyle();
            style.normal.background = null;    //这是设置背景填充的  
            style.normal.textColor = new Color(1.0f, 0.5f, 0.0f);   //设置字体颜色的  
            style.fontSize = 12;       //当然，这是字体大小  
            GUI.Label(new Rect(0, 0, 200, 200), "" + _showFPS, style);
        }
    }
}
