/*
 * Reads a text file from the persistent data path during Awake and builds one named mesh
 * GameObject for each record in it. A record is a name line, a triangle count, three index lines
 * per triangle, one skipped line, a vertex count, and then three float lines (x, y, z) per vertex.
 */
using UnityEngine;
using System.IO;
using System.Globalization;

public class LoadSap : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		StreamReader theReader = File.OpenText (Application.persistentDataPath + "/test.sap");
		while (!theReader.EndOfStream){
			string name = theReader.ReadLine ();
			int numTris = int.Parse (theReader.ReadLine ());
			int[] indexes = new int[numTris*3];
			for (int j =0; j<numTris*3; j++){
				indexes[j] = int.Parse (theReader.ReadLine ());
			}
			// Skips the single line that separates the index block from the vertex count.
			theReader.ReadLine();
			int numV = int.Parse (theReader.ReadLine ());
			Vector3[] verts = new Vector3[numV*3];
			for (int k=0; k<numV; k++){
				// The invariant culture makes '.' the decimal separator whatever the device locale
				// is.
				verts[k].x = float.Parse(theReader.ReadLine(), CultureInfo.InvariantCulture);
				verts[k].y = float.Parse(theReader.ReadLine(), CultureInfo.InvariantCulture);
				verts[k].z = float.Parse(theReader.ReadLine(), CultureInfo.InvariantCulture);
			}
			Mesh theMesh = new Mesh ();
			theMesh.vertices = verts;
			theMesh.triangles = indexes;
			theMesh.RecalculateNormals( );
			theMesh.Optimize ();
			// Passing true releases the CPU-side copy, so the mesh data can no longer be read or
			// edited from script.
			theMesh.UploadMeshData(true);
			GameObject theObject = new GameObject();
			theObject.name = name;
			MeshFilter theFilter = theObject.AddComponent<MeshFilter>();
			theFilter.mesh = theMesh;
			theObject.AddComponent<MeshRenderer>();

		}
	}
	
	void Start (){}
	void Update ()
	{
	
	}
}
