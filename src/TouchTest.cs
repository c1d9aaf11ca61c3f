/*
 * Counts clicks or new touches that hit a collider tagged UI and shows the count in a Text. Update
 * continues only when the left mouse button went down this frame or the first touch has just
 * begun. getStepByUI then raycasts from the main camera through the mouse position.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (!Input.GetMouseButtonDown(0))
        {
            if (Input.touchCount <= 0)
            {
                return;
            }
            if (Input.GetTouch(0).phase != TouchPhase.Began)
            {
                return;
            }
        }
        getStepByUI();
	}

    public Text text;
    //射线检测触摸
    void getStepByUI()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            GameObject gameObj = hit.transform.gameObject;
            //点击了UI
            if (gameObj.transform.tag.Equals("UI"))
            {
                hitCount++;
                Debug.Log("OK");
                text.text = hitCount+"";
            }
            Debug.Log("O");
        }
    }

    private int hitCount = 0;
}
