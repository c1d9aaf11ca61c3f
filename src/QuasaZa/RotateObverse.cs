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
        /// <summary>
        /// The Obverse axes turn positively and the Verso axes turn negatively about the same axis.
        /// </summary>
        public RotateAxis rotateaxis = RotateAxis.rotateObverseX;/*旋转轴*/
        /// <summary>
        /// true时旋转
        /// false时静止
        /// </summary>
        public bool isRuning = false; 
        // Update is called once per frame
        void Update()
        {
            // Degrees per second; rotateSpeed 90 gives a quarter turn each second while isRuning
            // stays true.
            if (isRuning)
            {
                switch (rotateaxis)
                {
                    case RotateAxis.rotateObverseX:
                        // Rotate takes Euler degrees, but the other two arguments are quaternion
                        // components, not angles. For an unrotated object they are 0, so only the
                        // chosen axis moves; once the object is rotated, small extra turns about
                        // the other axes are added every frame.
                        gameObject.transform.Rotate(rotateSpeed * Time.deltaTime, gameObject.transform.rotation.y, gameObject.transform.rotation.z);
                        break;
                    case RotateAxis.rotateObverseY:
                        gameObject.transform.Rotate(gameObject.transform.rotation.x, rotateSpeed * Time.deltaTime,gameObject.transform.rotation.z);
                        break;
                    case RotateAxis.rotateObverseZ:
                        gameObject.transform.Rotate(gameObject.transform.rotation.x, gameObject.transform.rotation.y, rotateSpeed * Time.deltaTime);
                        break;
                    case RotateAxis.rotateVersoX:
                        gameObject.transform.Rotate(-rotateSpeed * Time.deltaTime, gameObject.transform.rotation.y, gameObject.transform.rotation.z);
                        break;
                    case RotateAxis.rotateVersoY:
                        gameObject.transform.Rotate(gameObject.transform.rotation.x, -rotateSpeed * Time.deltaTime, gameObject.transform.rotation.z);
                        break;
                    case RotateAxis.rotateVersoZ:
                        gameObject.transform.Rotate(gameObject.transform.rotation.x, gameObject.transform.rotation.y, -rotateSpeed * Time.deltaTime);
                        break;
                    default:
                        break;
                }
            }
        }

    }
}
