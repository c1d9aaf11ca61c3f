/*
 * Cycles RenderSettings.skybox through the configured materials, switching every dayHours seconds
 * and wrapping back to the first. It also fades a separate material's _TintColor alpha upward on
 * each physics step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeSkyBox : MonoBehaviour
{
    public Material[] skyboxMaterial;

    public Material skyboxLine;

    public float dayHours;

    int index;

    Color color;


    void Awake()
    {
        color = skyboxLine.GetColor("_TintColor");
    }


    void Start()
    {
        InvokeRepeating("ChangeSkyBox00", 0.0f, dayHours);
    }

    void ChangeSkyBox00()
    {
        RenderSettings.skybox = skyboxMaterial[index];
        index++;
        index %= skyboxMaterial.Length;
    }


    void FixedUpdate()
    {
        float alpha = color.a;

        Debug.Log("color.a = " + color.a);

        // Adds 0.001 to alpha per FixedUpdate until it reaches 0.44, then stops changing it.
        if (alpha < 0.44f)
        {
            alpha += 0.001f;
            color.a = alpha;
            skyboxLine.SetColor("_TintColor", color);
        }
    }
}
