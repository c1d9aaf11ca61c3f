/*
 * Drives loading screens. initBlink activates and prepares a loading panel. showBlink passes a
 * progress value to a LoadingText and picks a stage message. showBlinkBar passes progress to a
 * loadingbar. The sName "_Begin" selects the connection flow, and any other name selects the
 * class-scene flow.
 */
using UnityEngine;

namespace QuasaZa
{
    public class CommonCameraBlink : MonoBehaviour
    {

        /// <summary>
        /// tran must carry a LoadingText. A null tran makes the call do nothing. Progress falls
        /// into four bands: below 30, 30 to 64, 65 to 84, and 85 or more.
        /// </summary>
        public void showBlink(string sName, Transform tran, int DisplayProgress)
        {
            if (tran != null)
            {
                tran.GetComponent<LoadingText>().isBegin = true;
                tran.GetComponent<LoadingText>().displayProgress = DisplayProgress;
                // The bands do not overlap, so exactly one text is set per call. For example, 50
                // on the "_Begin" path shows the second connection message, and 50 on any other
                // path shows the second class-loading message.
                if (sName.Equals("_Begin"))
                {
                    if (DisplayProgress < 30)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "初始化连接";
                    }
                    if (DisplayProgress >= 30 && DisplayProgress < 65)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "连接中";
                    }
                    if (DisplayProgress >= 65 && DisplayProgress < 85)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "校验连接信息";
                    }
                    if (DisplayProgress >= 85)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "完成中";
                    }
                }
                else
                {
                    if (DisplayProgress < 30)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "初始化课程场景";
                    }
                    if (DisplayProgress >= 30 && DisplayProgress < 65)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "预载课件和动画";
                    }
                    if (DisplayProgress >= 65 && DisplayProgress < 85)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "调整镜头效果";
                    }
                    if (DisplayProgress >= 85)
                    {
                        tran.GetComponent<LoadingText>().textNormal.text = "合成场景";
                    }
                }
            }
        }

        /// <summary>
        /// Passes progress to a loadingbar the same way showBlink does, but sets no text and does
        /// not read sName.
        /// </summary>
        public void showBlinkBar(string sName, Transform tran, int DisplayProgress)
        {
            if (tran != null)
            {
                tran.GetComponent<loadingbar>().isBegin = true;
                tran.GetComponent<loadingbar>().displayProgress = DisplayProgress;
            }
        }
        /// <summary>
        /// 初始化 显示遮罩 设置封板
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="tran"></param>
        public void initBlink(string sName, Transform tran)
        {
            Transform PanelTran = tran.Find("Panel");
            if (tran != null || PanelTran != null)
            {
                tran.gameObject.SetActive(true);
                if (PanelTran != null)
                {
                    PanelTran.gameObject.SetActive(true);
                }
                // On the "_Begin" path, the panel's Image GameObject is kept active while the
                // Image component is disabled. Setting isClose makes LoadScenesSetting start
                // raising that Image's alpha.
                if (sName.Equals("_Begin")) //场景循环和登录界面有些加速度变化
                {
                    PanelTran.GetComponent<UnityEngine.UI.Image>().gameObject.SetActive(true);
                    PanelTran.GetComponent<UnityEngine.UI.Image>().enabled = false;
                    PanelTran.GetComponent<QuasaZa.LoadScenesSetting>().isClose = true;
                }
            }
            // The nested loading child is reset per flow. The "_Begin" flow clears its progress
            // and text, while any other flow sets its simplerotate speed to 5.
            Transform loadingTran = tran.Find("Panel/loading/vica");
            if (loadingTran != null)
            {
                if (sName.Equals("_Begin"))
                {
                    loadingTran.GetComponent<LoadingText>().displayProgress = 0.0f;
                    loadingTran.GetComponent<LoadingText>().textNormal.text = "";
                }
                else
                {
                    loadingTran.GetComponent<simplerotate>().rotateSpeed = 5f;
                }
            }
        }

    }
}
