/*
 * Test display that writes CharacterManager's player count into this object's Text component,
 * first immediately and then every second.
 */
using UnityEngine;

namespace QuasaZa
{
    /// <summary>
    /// 测试：统计Playe的人数
    /// </summary>
    public class PlayeCount : MonoBehaviour
    {
        private int currentCount;
        
        void Start()
        {
            // InvokeRepeating finds the method by its string name, so renaming showCount stops the
            // updates without any compile error.
            InvokeRepeating("showCount", 0, 1f);
        }

        void showCount()
        {
            currentCount = CharacterManager.Instance.playeCount;
            gameObject.GetComponent<UnityEngine.UI.Text>().text = currentCount + "";
        }
    }
}
