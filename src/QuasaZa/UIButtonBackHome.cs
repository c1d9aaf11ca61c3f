/*
 * Declares an empty MonoBehaviour that adds no behavior of its own.
 */
using UnityEngine;

namespace QuasaZa
{
    public class UIButtonBackHome : MonoBehaviour
    {
    }
}
