/*
 * Adds a highlight overlay to a renderer by doubling its shared materials array. Each original
 * material keeps its slot and gets a companion material built from the highlight shader, stored at
 * index i + n. The companion copies _MainTex and _BumpMap from its original unless shaderParams
 * supplies them, and takes float or Color entries from shaderParams. The material name is the only
 * marker: GetMaterial finds it so overlays are not added twice, and cancelling removes and
 * destroys every material carrying that name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MaterialsController
{
    private static string HigLight_SHADER_Self_Illumin = "Soldevan/HigLighting/Self Illumin";
    private static string HigLight_SHADER_Transparent = "Soldevan/HigLighting/Transparent";
    /// <summary>
    /// Set and Cancel recognise overlays by this name alone, so any other material given this name
    /// would also be removed and destroyed by a cancel.
    /// </summary>
    private static string HigLight_MATERIAL_NAME = "Soldevan_HigLighting";
    public static void SetHigLight_SelfIllumin(Renderer renderer, int materialIndex = 1, Hashtable shaderParams = null)
    {
        if (renderer == null) return;

        string shader = HigLight_SHADER_Self_Illumin;
        // Shader.Find resolves the shader by its path string; if it returns null, SetMaterial
        // returns without touching the renderer.
        SetMaterial(renderer, Shader.Find(shader), HigLight_MATERIAL_NAME, shaderParams);
    }

    public static void CancelHigLight_SelfIllumin(Renderer renderer)
    {
        if (renderer == null) return;
        CancelSetMaterial(renderer, HigLight_MATERIAL_NAME);
    }

    //更改对象的材质 
    private static void SetMaterial(Renderer renderer, Shader shader, string materialName, Hashtable shaderParams)
    {
        if (renderer == null || shader == null || string.IsNullOrEmpty(materialName))
            return;

        // Overlays are added only when none is present, so a second call does not grow the array
        // again; a renderer that already has overlays keeps their old parameters even if different
        // shaderParams are passed.
        if (GetMaterial(renderer, materialName) == null)
        {
            Material[] originalMaterials = renderer.sharedMaterials;

            int originalNum = originalMaterials.Length;

            // Example: 3 original materials give an array of 6, with the originals in slots 0 to 2
            // and their overlays in slots 3 to 5; with 0 materials the array stays empty.
            Material[] tempMaterials = new Material[originalNum * 2];

            for (int i = 0; i < originalNum; i++)
            {
                tempMaterials[i] = originalMaterials[i];

                // A new Material is made for each slot so each overlay can carry that slot's own
                // textures; CancelSetMaterial destroys them later.
                Material material = new Material(shader);
                material.name = materialName;
                if (material.HasProperty("_MainTex"))
                {
                    // An explicit texture in shaderParams takes precedence over the original's
                    // texture, and its value must be a Texture or the cast throws.
                    if (shaderParams != null && shaderParams.ContainsKey("_MainTex"))
                    {
                        material.SetTexture("_MainTex", (Texture)shaderParams["_MainTex"]);
                    }
                    else
                    {
                        // A null original slot or one without the property leaves the overlay
                        // texture unset.
                        if (originalMaterials[i] != null && originalMaterials[i].HasProperty("_MainTex"))
                        {
                            Texture maintext = originalMaterials[i].GetTexture("_MainTex");
                            if (maintext != null)
                                material.SetTexture("_MainTex", maintext);
                        }
                    }
                }
                if (material.HasProperty("_BumpMap"))
                {
                    if (shaderParams != null && shaderParams.ContainsKey("_BumpMap"))
                    {
                        material.SetTexture("_BumpMap", (Texture)shaderParams["_BumpMap"]);
                    }
                    else
                    {
                        if (originalMaterials[i] != null && originalMaterials[i].HasProperty("_BumpMap"))
                        {
                            Texture bumpMap = originalMaterials[i].GetTexture("_BumpMap");
                            if (bumpMap != null)
                                material.SetTexture("_BumpMap", bumpMap);
                        }
                    }
                }
                if (shaderParams != null)
                {
                    // Every entry is tried against the overlay shader, but only values whose
                    // runtime type is exactly float or Color are applied, so an int or double such
                    // as 1 instead of 1f is skipped.
                    foreach (System.Collections.DictionaryEntry param in shaderParams)
                    {
                        if (material.HasProperty(param.Key.ToString()))
                        {
                            if (param.Value.GetType() == typeof(float))
                            {
                                material.SetFloat(param.Key.ToString(), (float)param.Value);
                            }
                            else if (param.Value.GetType() == typeof(Color))
                            {
                                material.SetColor(param.Key.ToString(), (Color)param.Value);
                            }
                        }
                    }
                }

                tempMaterials[i + originalNum] = material;

            }

            // The renderer is updated by assigning the complete new array back to sharedMaterials.
            renderer.sharedMaterials = tempMaterials;
        }
    }

    //取消更改对象材质
    private static void CancelSetMaterial(Renderer renderer, string materialName)
    {
        if (renderer == null || string.IsNullOrEmpty(materialName))
            return;

        // GetMaterial returns a Material, which Unity converts to true when it is non-null and not
        // destroyed.
        if (GetMaterial(renderer, materialName))
        {
            IList<Material> materialList = new List<Material>();

            // Order is kept and null slots survive; example: [A, B, HL, HL] becomes [A, B] and
            // both HL materials are destroyed.
            foreach (Material material in renderer.sharedMaterials)
            {
                //清除需要的材质
                if (material == null || material.name != materialName)
                {
                    materialList.Add(material);
                }
                else
                {
                    // Object.Destroy is deferred to the end of the frame, after the material is
                    // already out of the array.
                    Object.Destroy(material);
                }
            }

            int materialListCount = materialList.Count;
            Material[] materials = new Material[materialListCount];
            for (int i = 0; i < materialListCount; i++)
            {
                materials[i] = materialList[i];
            }

            renderer.sharedMaterials = materials;
        }
    }


    //判断是否有该材质
    private static Material GetMaterial(Renderer renderer, string materialName)
    {
        // Linear scan that returns the first material whose name matches exactly, or null when
        // none does or the array is empty.
        Material[] materials = renderer.sharedMaterials;
        if (materials == null || materials.Length == 0)
            return null;
        foreach (Material material in materials)
        {
            //有该材质
            if (material != null && material.name == materialName)
                return material;
        }
        return null;
    }
}
