/*
 * Merges the meshes under this object into one mesh at startup. Materials are gathered in renderer
 * order and meshes in filter order. Each source mesh is moved into this object's local space and
 * its GameObject is disabled. The merged mesh keeps one submesh per source, and the material array
 * is assigned in renderer order.
 */
using UnityEngine;

namespace QuasaZa
{
    public class CombineMesh : MonoBehaviour
    {
        void Start()
        {
            MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer>();
            Material[] meshMaterials = new Material[meshRenderers.Length];
            for (int i = 0; i < meshRenderers.Length; ++i)
            {
                meshMaterials[i] = meshRenderers[i].sharedMaterial;
            }

            MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
            CombineInstance[] combine = new CombineInstance[meshFilters.Length];

            for (int i = 0; i < meshFilters.Length; ++i)
            {
                combine[i].mesh = meshFilters[i].sharedMesh;
                // Applying the child's local-to-world and then this object's world-to-local
                // expresses every vertex relative to this object, so the children keep their
                // placement.
                combine[i].transform = this.transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
                meshFilters[i].gameObject.SetActive(false);
            }
            if (this.transform.GetComponent<MeshFilter>() == null)
            {
                this.transform.gameObject.AddComponent<MeshFilter>().mesh = new Mesh();
                this.transform.gameObject.AddComponent<MeshRenderer>();
            }
            this.transform.GetComponent<MeshFilter>().mesh = new Mesh();

            this.transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine, false);
            // GetComponentsInChildren includes this object itself, so if it already had a
            // MeshFilter the loop disabled it; this turns it back on.
            this.transform.gameObject.SetActive(true);
            this.transform.GetComponent<MeshRenderer>().sharedMaterials = meshMaterials;
        }
    }
}
