/*
 * Tilts the object about its local X axis. After a delay, a coroutine drives TweenVecX from 75
 * down to 0 degrees, and Update copies it into localEulerAngles every frame while keeping Y and Z.
 * Enabling the object or calling StartTween restarts the tween.
 */
using UnityEngine;
using System.Collections;

public class ButtonRollingController : MonoBehaviour
{

    public float TweenVecX;
    float TweenColorA;
    public float DelayTime;
    public float RollingTime;

    float timeControl;
    float colorControl;

    void OnEnable()
    {
        timeControl = 0;
        TweenVecX = 10;
        TweenColorA = 0;
        StartCoroutine(RollingManager(DelayTime));
    }

    void Update()
    {
        transform.localEulerAngles = new Vector3(TweenVecX, transform.localEulerAngles.y, transform.localEulerAngles.z);
    }

    public void StartTween(float times)
    {
        // Stopping the running coroutines first keeps two loops from advancing timeControl at the
        // same time.
        StopAllCoroutines();
        timeControl = 0;
        DelayTime = times;
        StartCoroutine(RollingManager(DelayTime));
    }


    IEnumerator RollingManager(float delaytime)
    {
        yield return new WaitForSeconds(delaytime);

        while (true)
        {
            // At 1.5 per second the angle reaches 0 after about 0.67 s; for example, it is 37.5
            // when timeControl is 0.5. Lerp clamps its factor, so the endless loop then holds 0.
            timeControl += Time.deltaTime * 1.5f;
            colorControl += Time.deltaTime * 3f;

            TweenColorA = Mathf.Lerp(0, 1, colorControl);
            TweenVecX = Mathf.Lerp(75, 0, timeControl);
            yield return new WaitForEndOfFrame();
        }
    }
}
