/*
 * On each left click or tap, logs a message, casts a ray from the main camera through the pointer,
 * and logs the GameObject of the first collider hit, if there is one.
 */
using UnityEngine;

public class PointerPenetrate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("被点了");
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                GameObject gameObj = hit.transform.gameObject;
                Debug.Log("gameObj==="+gameObj);
            }
        }
	}
}
