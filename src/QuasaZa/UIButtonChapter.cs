/*
 * Registers BT_Click as its Button's click handler in Start. BT_Click branches on the GameObject
 * name, Chapter- versus Chapter+.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuasaZa
{
    public class UIButtonChapter : MonoBehaviour
    {
        private Button bt;
        void Start()
        {
            bt = GetComponent<Button>();
            bt.onClick.AddListener(() => { BT_Click(); });
        }

        public void BT_Click()
        {
            if (this.name == "Chapter-")
            {

            }
            else if (this.name == "Chapter+")
            {

            }
        }
    }
}
