using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loading percent: while isBegin, its own Text shows displayProgress as a whole percent.
/// textNormal is the status line that CommonCameraBlink writes.
/// </summary>
public class LoadingText : MonoBehaviour
{
    public bool isBegin = false;
    public float displayProgress = 0;
    public Text textNormal;

    void Update()
    {
        if (isBegin)
        {
            GetComponent<Text>().text = (int)displayProgress + "%";
        }
    }
}
