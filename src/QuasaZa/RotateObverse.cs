/*
 * While isRuning is true, spins the object every frame about one local axis at rotateSpeed degrees
 * per second. The Obverse cases turn in the positive direction and the Verso cases turn the same
 * axis negatively.
 */
using UnityEngine;

namespace QuasaZa
{
    /// <summary>
    /// 旋转
    /// </summary>
    public class RotateObverse : MonoBehaviour
    {
        /// <summary>
        /// 旋转速度
        /// </summary>
        public float rotateSpeed=1;
        public RotateAxis rotateaxis = RotateAxis.rotateObverseX;/*旋转轴*/
        /// <summary>
        /// true时旋转
        /// false时静止
        /// </summary>
        public bool isRuning = false; 
        // Update is called once per frame
        void Update()
        {
            if (isRuning)
            {
                switch (rotateaxis)
                {
                    case RotateAxis.rotateObverseX:
                        // Scaling by Time.deltaTime makes the speed independent of frame rate:
                        // with rotateSpeed 1 at 60 fps each frame turns about 0.0167 degrees, or 1
                        // degree per second.
                        gameObject.transform.Rotate(rotateSpeed * Time.deltaTime, 0, 0);
                        break;
                    case RotateAxis.rotateObverseY:
                        gameObject.transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
                        break;
                    case RotateAxis.rotateObverseZ:
                        gameObject.transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
                        break;
                    case RotateAxis.rotateVersoX:
                        gameObject.transform.Rotate(-rotateSpeed * Time.deltaTime, 0, 0);
                        break;
                    case RotateAxis.rotateVersoY:
                        gameObject.transform.Rotate(0, -rotateSpeed * Time.deltaTime, 0);
                        break;
                    case RotateAxis.rotateVersoZ:
                        gameObject.transform.Rotate(0, 0, -rotateSpeed * Time.deltaTime);
                        break;
                    // Any other axis value leaves the object still.
                    default:
                        break;
                }
            }
        }

    }
}
