/*
 * Spins the object continuously around one local axis for as long as it stays enabled, using a
 * coroutine started from OnEnable that advances the rotation once per frame.
 */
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
        StartCoroutine(BGRun());
    }

    /// <summary>
    /// Rotation is scaled by Time.deltaTime, so rotateSpeed is in degrees per second: the default
    /// 0.25 turns the object 90 degrees every 360 seconds.
    /// </summary>
    IEnumerator BGRun()
    {
        while (true)
        {
            switch (rotateType)
            {
                case RotateType.rotateX:
                    this.gameObject.transform.Rotate(rotateSpeed * Time.deltaTime, 0, 0);
                    break;
                case RotateType.rotateY:
                    this.gameObject.transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
                    break;
                case RotateType.rotateZ:
                    this.gameObject.transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
                    break;
            }

            yield return new WaitForEndOfFrame();
        }
    }



}
