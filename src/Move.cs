/*
 * Lets touch input rotate and pinch-scale the object. Each frame, Update runs CameraRotateDevice.
 * A one-finger drag turns the object around local X and Z by the pointer delta times speed. When a
 * second finger is down, the change in finger spacing since the previous frame grows or shrinks
 * the uniform scale within 0.3 to 3. The last touch positions are kept in fields between frames,
 * so the pinch step depends on them being refreshed at the end of every frame.
 */
using UnityEngine;

public class Move : MonoBehaviour {

    private Touch oldTouch1;  //上次触摸点1(手指1)    
    private Touch oldTouch2;  //上次触摸点2(手指2)
    /// <summary>
    /// Degrees of rotation per pixel of drag; 0.5 turns a 20-pixel drag into 10 degrees.
    /// </summary>
    public float speed = 0.5F;
    private float startPosX = 0f;
    private float startPosY = 0f;

    private float rotatePosX = 0f;
    private float rotatePosY = 0f;

    private float oldDis = 0f, newDis = 0f;
    private float scaler = 0;
    // Update is called once per frame
    void Update()
    {

        CameraRotateDevice();
    }

    /// <summary>
    /// 移动端
    /// </summary>
    void CameraRotateDevice()
    {

        if (Input.touchCount > 0)
        {
            Touch myTouch = Input.GetTouch(0);
            if (myTouch.phase == TouchPhase.Began)
            {
                startPosX = Input.GetTouch(0).position.x;
                startPosY = Input.GetTouch(0).position.y;
            }
            else if (myTouch.phase == TouchPhase.Moved)
            {
                // The delta is taken against the position stored on the previous frame, which is
                // stored again below, so rotation follows per-frame movement rather than total
                // travel since the touch began.
                rotatePosX = startPosX - Input.mousePosition.x;
                rotatePosY = startPosY - Input.mousePosition.y;
                // With a second finger down, the drag does not rotate, so a pinch does not also
                // turn the object.
                if (Input.touchCount == 1)
                    transform.localEulerAngles += new Vector3(rotatePosY * speed, 0f, rotatePosX * speed);

                startPosX = Input.mousePosition.x;
                startPosY = Input.mousePosition.y;

            }
        }
        //双指缩小放大
        if (Input.touchCount > 1)
        {
            Touch tempTouch = Input.GetTouch(0);
            Touch tempTouch1 = Input.GetTouch(1);

            // When the second finger has just landed there is no earlier pair, so the current pair
            // becomes the baseline and nothing is scaled this frame.
            if (tempTouch1.phase == TouchPhase.Began)
            {
                oldTouch2 = tempTouch1;
                oldTouch1 = tempTouch;
            }
            else
            {
                float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
                float currentDistance = Vector2.Distance(tempTouch.position, tempTouch1.position);
                oldDis = oldDistance;
                newDis = currentDistance;

                float offset = currentDistance - oldDistance;
                // Every 100 pixels of spacing change adds 1 to each axis. Fingers moving 20 pixels
                // apart add 0.2, so a scale of 1 targets 1.2.
                float scaleFactor = offset / 100f;
                Vector3 localScale = transform.localScale;
                Vector3 scale = new Vector3(localScale.x + scaleFactor,
                                       localScale.y + scaleFactor,
                                       localScale.z + scaleFactor);
                scaler = scaleFactor;
                // A result at or below 0.3 on any axis is skipped entirely. Otherwise the target
                // is clamped to 0.3..3, and Lerp with 0.5 moves half way, so 1 toward 1.2 lands at
                // 1.1 this frame.
                if (scale.x > 0.3f && scale.y > 0.3f && scale.z > 0.3f)
                {
                    transform.localScale = Vector3.Lerp(transform.localScale,
                        new Vector3(Mathf.Clamp(localScale.x + scaleFactor, 0.3f, 3f),
                        Mathf.Clamp(localScale.y + scaleFactor, 0.3f, 3f),
                        Mathf.Clamp(localScale.z + scaleFactor, 0.3f, 3f)), 0.5F);
                }

                // Storing this frame's touches makes the next frame's offset incremental rather
                // than cumulative.
                oldTouch1 = tempTouch;
                oldTouch2 = tempTouch1;
            }
        }

    }

    /// <summary>
    /// Equal distances return false, so only a strictly wider finger spacing counts as enlarging.
    /// </summary>
    bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势    
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势  
            //返回true  
            return true;
        }
        else
        {
            //缩小手势  
            //返回false  
            return false;
        }
    }

}
