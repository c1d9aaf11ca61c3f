using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class BackGroudRotate : MonoBehaviour
{
    public float rotateSpeed = 0.25f;
    public RotateType rotateType = RotateType.rotateY;

	void Start ()
    {
		
	}

    void OnEnable()
    {
        // Restarts on every enable because disabling the object stops its coroutines.
        StartCoroutine(BGRun());
    }

    IEnumerator BGRun()
    {
        while (true)
        {
            switch (rotateType)
            {
                case RotateType.rotateX:
                    // The two other arguments are quaternion components, not angles, so they add
                    // small extra turns on the other axes rather than holding them at zero.
                    this.gameObject.transform.Rotate(rotateSpeed * Time.deltaTime, this.gameObject.transform.rotation.y, this.gameObject.transform.rotation.z);
                    break;
                case RotateType.rotateY:
                    this.gameObject.transform.Rotate(this.gameObject.transform.rotation.x, rotateSpeed * Time.deltaTime, this.gameObject.transform.rotation.z);
                    break;
                case RotateType.rotateZ:
                    this.gameObject.transform.Rotate(this.gameObject.transform.rotation.x, this.gameObject.transform.rotation.y, rotateSpeed * Time.deltaTime);
                    break;
            }

            // One rotation step per frame; scaling by deltaTime makes rotateSpeed degrees per
            // second.
            yield return new WaitForEndOfFrame();
        }
    }



}
