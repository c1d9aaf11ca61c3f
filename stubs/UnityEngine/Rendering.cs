// Stand-in for Unity's rendering objects. Nothing is drawn: they hold what the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // Always returns a new Shader carrying the given name, even a name that matches no
            // shader, unlike Unity, where Find then gives null.
            return new Shader { name = name };
        }
    }

    /// <summary>Keeps named colours, floats and textures; HasProperty tells whether a name is set.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        public bool HasProperty(string propertyName)
        {
            return properties.ContainsKey(propertyName);
        }

        public Color GetColor(string propertyName)
        {
            return properties.TryGetValue(propertyName, out object v) ? (Color)v : default(Color);
        }

        public void SetColor(string propertyName, Color value)
        {
            properties[propertyName] = value;
        }

        public void SetFloat(string propertyName, float value)
        {
            properties[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            return properties.TryGetValue(propertyName, out object v) ? (Texture)v : null;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            properties[propertyName] = value;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];

        public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;

        /// <summary>
        /// Returns the same object as mesh, unlike Unity, where reading mesh gives the filter its
        /// own copy while sharedMesh stays the shared asset.
        /// </summary>
        public Mesh sharedMesh { get { return mesh; } }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int subMeshCount { get; private set; } = 1;

        /// <summary>Each instance's vertices go through its matrix; one sub-mesh each unless merged.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
        {
            List<Vector3> all = new List<Vector3>();
            foreach (CombineInstance instance in combine)
                foreach (Vector3 v in instance.mesh.vertices)
                    all.Add(instance.transform.MultiplyPoint3x4(v));
            vertices = all.ToArray();
            subMeshCount = mergeSubMeshes ? 1 : combine.Length;
        }
    }
}
