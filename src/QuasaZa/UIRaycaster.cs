/*
 * A GraphicRaycaster whose sort priority is the sortingOrder of the Canvas on the same GameObject,
 * which must be present.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuasaZa
{
    public class UIRaycaster : GraphicRaycaster
    {
        public override int sortOrderPriority
        {
            get
            {
                Canvas c = this.GetComponent<Canvas>();
                return c.sortingOrder;
            }
        }
    }
}
