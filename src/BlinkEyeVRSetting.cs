/*
 * Stereo counterpart of the single-screen blink overlay: two canvases, one per eye camera, get the
 * same alpha at each step, so both eyes darken and clear together. Open, close and blink requests
 * are flags polled in FixedUpdate, and each one starts a coroutine. The close fade lifts both
 * canvases to sortingOrder 999, and the open fade returns them to 0 when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BlinkEyeVRSetting : MonoBehaviour
{
    public GameObject LeftEye;
    public GameObject RightEye;

    public GameObject blinkEyeL;
    public GameObject blinkEyeR;

    private Image imageL;
    private Image imageR;
    private Color color;

    public bool isBlink = false;
    public bool isOpen = false;
    public bool isClose = false;

    public float waitTime = 2.0f;
    public float beginColorA = 0.0f;

    float colorA = 0;


    /// <summary>
    /// Binds each overlay canvas to its eye's Camera before anything draws. The starting colour
    /// comes from the left image only, so the right image takes the left image's colour from the
    /// first fade onward.
    /// </summary>
    void Awake()
    {


        blinkEyeL.GetComponent<Canvas>().worldCamera = LeftEye.GetComponent<Camera>();
        blinkEyeR.GetComponent<Canvas>().worldCamera = RightEye.GetComponent<Camera>();

        imageL = blinkEyeL.GetComponentInChildren<Image>();
        imageR = blinkEyeR.GetComponentInChildren<Image>();
        color = imageL.color;
    }
    public void EyesOpen()
    {
        isOpen = false;
        StartCoroutine(IEyesOpen());
    }

    public void EyesClose()
    {
        isClose = false;
        StartCoroutine(IEyesClose());
    }

    public void EyesBlink()
    {
        isBlink = false;
        StartCoroutine(IEyesBlink());
    }


    IEnumerator IEyesOpen()
    {
        colorA = 0;
        color.a = 1.0f;
        imageL.color = color;
        imageR.color = color;
        while (colorA < waitTime)
        {
            colorA += Time.deltaTime;
            color.a = 1.0f - Mathf.Clamp01(colorA / waitTime);
            imageL.color = color;
            imageR.color = color;
            yield return new WaitForEndOfFrame();
        }

        blinkEyeL.GetComponent<Canvas>().sortingOrder = 0;
        blinkEyeR.GetComponent<Canvas>().sortingOrder = 0;
    }

    /// <summary>
    /// Alpha climbs linearly from 0 to 1 over waitTime; Clamp01 keeps the last step, where the
    /// accumulated time may overshoot waitTime, at exactly 1.
    /// </summary>
    IEnumerator IEyesClose()
    {
        blinkEyeL.GetComponent<Canvas>().sortingOrder = 999;
        blinkEyeR.GetComponent<Canvas>().sortingOrder = 999;
        colorA = 0;

        color.a = 0;
        imageL.color = color;
        imageR.color = color;

        while (colorA < waitTime)
        {
            colorA += Time.deltaTime;
            color.a = Mathf.Clamp01(colorA / waitTime);
            imageL.color = color;
            imageR.color = color;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// With the default waitTime of 2, the blink closes over 1 s, stays shut for 1 s and reopens
    /// over 1 s, and then waitTime returns to 2.
    /// </summary>
    IEnumerator IEyesBlink()
    {

        waitTime = waitTime / 2;
        yield return IEyesClose();
        yield return new WaitForSeconds(waitTime);
        yield return IEyesOpen();
        waitTime = waitTime * 2;

    }

    void FixedUpdate()
    {

        if (isOpen)
        {
            EyesOpen();
        }
        if (isClose)
        {
            EyesClose();
        }

        if (isBlink)
        {
            EyesBlink();
        }

    }

}
