// Stand-in for the Vuforia AR engine's behaviour bases; the engine and its camera device are not here.
using UnityEngine;

namespace Vuforia
{
    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour
    {
    }

    public abstract class CylinderTargetAbstractBehaviour : MonoBehaviour
    {
    }
}
