/*
 * Switches which of three panels is shown when this collider is clicked. OnMouseEnter and
 * OnMouseExit track hovering. Each frame, EnterClass looks for a left-button press while hovered
 * and chooses the panel from classIndex.
 */
using UnityEngine;

namespace QuasaZa
{
    public class ButtonUIControl : MonoBehaviour
    {
        public static ButtonUIControl instance;//单例

        /// <summary>
        ///课程ID
        /// </summary>
        public string classIndex;//用于设置出口前往的scenebutton

        //挂载button的不同面板gameobj
        public GameObject[] panels;

        private bool IsHandleOn;

        void Awake()
        {
            // Each instance overwrites the static reference on Awake, so instance points at the
            // last one awakened.
            instance = this;
            IsHandleOn = false;
        }

        //检测到被鼠标选中的时候
        void OnMouseEnter()
        {
            IsHandleOn = true;
        }

        //检测到鼠标不再选中时候
        void OnMouseExit()
        {
            IsHandleOn = false;
        }

        void Update()
        {
            EnterClass();
        }
        /// <summary>
        /// 根据课件序号选择合适的按钮组以及对应的场景
        /// 000000
        /// 111111
        /// FFFFFF
        /// </summary>
        private void EnterClass()
        {
            if (IsHandleOn && Input.GetMouseButtonDown(0))
            {
                // Each case activates exactly one panel and hides the other two. Any other
                // classIndex leaves all panels unchanged.
                switch (classIndex)
                {
                    case "000000":
                        panels[0].SetActive(false);
                        panels[1].SetActive(true);
                        panels[2].SetActive(false);
                        break;
                    case "111111":
                        panels[0].SetActive(false);
                        panels[1].SetActive(false);
                        panels[2].SetActive(true);
                        break;
                    case "FFFFFF":
                        panels[0].SetActive(true);
                        panels[1].SetActive(false);
                        panels[2].SetActive(false);
                        break;
                }
            }
        }
    }
}
