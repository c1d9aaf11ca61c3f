using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loading bar: its Image fills to displayProgress (0 to 100) every frame.
/// </summary>
public class loadingbar : MonoBehaviour
{
    public bool isBegin = false;
    public float displayProgress = 0;

    void Update()
    {
        GetComponent<Image>().fillAmount = displayProgress / 100;
    }
}
