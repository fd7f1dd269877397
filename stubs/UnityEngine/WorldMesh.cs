// Stand-in for UnityEngine's Mesh and MeshFilter: vertex, triangle, normal, uv and colour data kept in memory, with
// submeshes, real RecalculateNormals and bounds that follow the vertices. MeshFilter.mesh gives the filter its own
// copy of the shared mesh (or a new mesh when it has none), as Unity does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector3[] m_Normals = new Vector3[0];
        Color[] m_Colors = new Color[0];
        Vector2[][] m_UVs = new Vector2[8][];
        List<int[]> m_SubMeshes = new List<int[]> { new int[0] };
        Bounds m_Bounds;

        internal Mesh Copy()
        {
            Mesh copy = new Mesh();
            copy.name = name;
            copy.m_Vertices = m_Vertices;
            copy.m_Normals = m_Normals;
            copy.m_Colors = m_Colors;
            copy.m_UVs = (Vector2[][])m_UVs.Clone();
            copy.m_SubMeshes = new List<int[]>(m_SubMeshes);
            copy.m_Bounds = m_Bounds;
            return copy;
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set
            {
                m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0];
                RecalculateBounds();
            }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])m_Normals.Clone(); }
            set { m_Normals = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public Color[] colors
        {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = value != null ? (Color[])value.Clone() : new Color[0]; }
        }

        public Vector2[] uv
        {
            get { return m_UVs[0] != null ? (Vector2[])m_UVs[0].Clone() : new Vector2[0]; }
            set { m_UVs[0] = value != null ? (Vector2[])value.Clone() : null; }
        }

        public void SetUVs(int channel, List<Vector2> uvs)
        {
            m_UVs[channel] = uvs != null ? uvs.ToArray() : null;
        }

        // All submeshes' triangles one after the other; setting them makes a single submesh.
        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] sub in m_SubMeshes) all.AddRange(sub);
                return all.ToArray();
            }
            set
            {
                m_SubMeshes = new List<int[]> { value != null ? (int[])value.Clone() : new int[0] };
            }
        }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count > value) m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1);
                while (m_SubMeshes.Count < value) m_SubMeshes.Add(new int[0]);
            }
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            m_SubMeshes[submesh] = triangles != null ? (int[])triangles.Clone() : new int[0];
        }

        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Normals = new Vector3[0];
            m_Colors = new Color[0];
            m_UVs = new Vector2[8][];
            m_SubMeshes = new List<int[]> { new int[0] };
            m_Bounds = new Bounds(Vector3.zero, Vector3.zero);
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                m_Bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            m_Bounds = b;
        }

        // Each vertex gets the normalised sum of the (area-weighted) normals of the triangles that use it.
        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_Vertices.Length];
            foreach (int[] tris in m_SubMeshes)
            {
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                    Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                    n[a] += face;
                    n[b] += face;
                    n[c] += face;
                }
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }

        // The GPU side is not modelled: optimising and uploading change nothing here.
        public void Optimize() { }

        public void UploadMeshData(bool markNoLongerReadable) { }
    }

    public class MeshFilter : Component
    {
        // ownedBy: instance id of the filter whose own copy m_Mesh is (0: a shared mesh). A filter copied by
        // Instantiate has another id, so it makes its own copy too.
        Mesh m_Mesh;
        int ownedBy;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; ownedBy = 0; }
        }

        // The filter's own mesh: the first read copies the shared mesh (or makes a new one) and uses it from then on.
        public Mesh mesh
        {
            get
            {
                if (ownedBy != GetInstanceID() || m_Mesh == null)
                {
                    Mesh copy = m_Mesh != null ? m_Mesh.Copy() : new Mesh();
                    if (m_Mesh != null) copy.name = m_Mesh.name + " Instance";
                    m_Mesh = copy;
                    ownedBy = GetInstanceID();
                }
                return m_Mesh;
            }
            set { m_Mesh = value; ownedBy = GetInstanceID(); }
        }
    }
}
