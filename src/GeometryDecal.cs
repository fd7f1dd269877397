/*
 * Builds decal meshes by clipping the triangles of nearby DecalTarget meshes against a unit box in
 * the decal's local space. collectObjects finds the targets with a sphere overlap. constructDecal
 * moves each target triangle into the decal's space, keeps triangles that lie fully inside the
 * box, and clips the rest against the box's four side walls in the XZ plane. It then writes a new
 * mesh whose UVs come from local X and Z. spawnDecal creates a decal once, and Update rebuilds it
 * whenever its transform changes, also in edit mode; the large static buffers are shared by every
 * decal and are reused on each build.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public partial class GeometryDecal : MonoBehaviour {

    /// <summary>
    /// Upper limit on the number of vertices a single build can write into the shared buffers.
    /// </summary>
    const int MAXIMUM_DECAL_BASE = 32000;

    private static Vector3[] decalVertices = new Vector3[MAXIMUM_DECAL_BASE];
    private static Vector2[] decalUvs = new Vector2[MAXIMUM_DECAL_BASE];
    /// <summary>
    /// Index buffer; every vertex gets its own index, so no two triangles share a vertex.
    /// </summary>
    private static int[] decalTriangles = new int[MAXIMUM_DECAL_BASE * 3];
    /// <summary>
    /// Scratch polygon for one clipped triangle; it holds box corners, kept triangle corners and
    /// edge crossings before they are sorted and fanned.
    /// </summary>
    private static Vector3[] cropped = new Vector3[32];
    /// <summary>
    /// Angle for each entry of cropped, at the same index, used as the sort key.
    /// </summary>
    private static float[] scores = new float[32];

    public GameObject output;

    /// <summary>
    /// Update compares these with the current transform; they start at default values, so the first
    /// frame normally triggers a build.
    /// </summary>
    Vector3 lastPosition;
    Quaternion lastRotation;
    Vector3 lastLocalScale;

    /// <summary>
    /// Raised once per collection; a target whose stored marker already equals the current value
    /// was added in this pass, so an object with several colliders is listed only once.
    /// </summary>
    static uint collectionMarker = 0;

    /// <summary>
    /// Tests P against triangle ABC using only X and Z: each cross product gives the signed side of
    /// P relative to one edge. P counts as inside when all three are non-negative, so points on
    /// edges and corners count as inside and only one winding direction passes.
    /// </summary>
    static bool InsideTriangleIgnoreY(Vector3 A, Vector3 B, Vector3 C, Vector3 P){
        float ax = C.x - B.x;
        float az = C.z - B.z;
        float bx = A.x - C.x;
        float bz = A.z - C.z;
        float cx = B.x - A.x;
        float cz = B.z - A.z;
        float apx= P.x - A.x;
        float apz= P.z - A.z;
        float bpx= P.x - B.x;
        float bpz= P.z - B.z;
        float cpx= P.x - C.x;
        float cpz= P.z - C.z;
        
        float aCROSSbp = ax * bpz - az * bpx;
        float cCROSSap = bx * cpz - bz * cpx;
        float bCROSScp = cx * apz - cz * apx;
        
        return ((aCROSSbp >= 0.0f) && (bCROSScp >= 0.0f) && (cCROSSap >= 0.0f));
    }
 
    static float DotIgnoreY(Vector3 A, Vector3 B){
        return A.x*B.x + A.z*B.z;
    }
 
    static Vector3 pointOnAPlaneWithSampledY(Vector3 point, Plane plane){
        // Solves the plane equation n·p + d = 0 for y at the point's x and z, which lifts a box
        // corner onto the triangle's plane; for example, normal (0,1,0) with distance -0.2 gives y
        // = 0.2.
        float y = (-plane.normal.z*point.z - plane.distance - plane.normal.x*point.x)/plane.normal.y;
        return new Vector3(point.x, y, point.z);
    }
 
    static void constructDecal(GameObject decalContainer, GameObject[] objects){
        // The box spans -0.5 to 0.5 on every axis, matching the unit box that the decal transform
        // scales.
        Bounds bounds = new Bounds(Vector3.zero, Vector3.one); // Sets the boundaries of the decal box

        int vertexCount = 0;
 
        // These are the corners of the bottom face in order around its rim; only their X and Z
        // matter, and each consecutive pair forms one of the four side walls.
        Vector3[] boxCornerArray = new []{new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(-0.5f, -0.5f, 0.5f), new Vector3(0.5f, -0.5f, 0.5f), new Vector3(0.5f, -0.5f, -0.5f)}; // Set of vertices defining the corners of the decal box (to avoid reconstructing it every iteration)

        foreach(GameObject go in objects){
            
            // Objects with no MeshFilter anywhere below them are skipped; otherwise the first
            // filter found supplies the mesh, and the object's own transform is used even when
            // that filter sits on a child.
            if(!go.GetComponentInChildren<MeshFilter>()){
                continue;
            }

            Mesh mesh = go.GetComponentInChildren<MeshFilter>().sharedMesh;

            // Side effect for this named object: each build that includes it adds one to a shared
            // counter, and ritualPerformed is called when the counter reaches exactly 15.
            if (go.name == "paintHelliku")
            {
                FPSInputController.hellikuBloodSplatterOnPlatform++;
                if (FPSInputController.hellikuBloodSplatterOnPlatform == 15)
                {
                    GameManager.ritualPerformed();
                }
            }

            Vector3[] localVertices = mesh.vertices;
            Vector3[] localNormals = mesh.normals;
            int[] localTriangles = mesh.triangles;
            // Applying the object's local-to-world matrix and then the decal's world-to-local
            // matrix puts every vertex in a space where the decal box is the unit cube.
            Matrix4x4 localToLocalDecal = decalContainer.transform.worldToLocalMatrix * go.transform.localToWorldMatrix; // Matrix to convert from the object's local space to the local space of the decal box

            int i = 0;
            while(i < localTriangles.Length){ // For each triangle of the matching mesh
                Vector3[] triangleVertices = new []{localToLocalDecal.MultiplyPoint3x4(localVertices[localTriangles[i]]), 
                                                    localToLocalDecal.MultiplyPoint3x4(localVertices[localTriangles[i+1]]), 
                                                    localToLocalDecal.MultiplyPoint3x4(localVertices[localTriangles[i+2]])};
                Vector3[] normals = new[]{localToLocalDecal.MultiplyVector(localNormals[localTriangles[i]]), 
                                          localToLocalDecal.MultiplyVector(localNormals[localTriangles[i+1]]), 
                                          localToLocalDecal.MultiplyVector(localNormals[localTriangles[i+2]])};

                

                // Fully inside triangles are copied unchanged, and the normal term is multiplied
                // by zero, so no offset is applied. UVs are local X and Z shifted by 0.5, which
                // maps the box's -0.5..0.5 range to 0..1; a vertex at x 0.25, z -0.5 gets UV
                // (0.75, 0).
                if(bounds.Contains(triangleVertices[0]) && bounds.Contains(triangleVertices[1]) && bounds.Contains(triangleVertices[2])){ // Triangle completely inside the space
                    decalVertices[vertexCount] = triangleVertices[0] + normals[0] * 0f;
                    decalVertices[vertexCount+1] = triangleVertices[1] + normals[1] * 0f;
                    decalVertices[vertexCount+2] = triangleVertices[2] + normals[2] * 0f;

                    decalUvs[vertexCount].x = triangleVertices[0].x + 0.5f;
                    decalUvs[vertexCount].y = triangleVertices[0].z + 0.5f;
                    decalUvs[vertexCount+1].x = triangleVertices[1].x + 0.5f;
                    decalUvs[vertexCount+1].y = triangleVertices[1].z + 0.5f;
                    decalUvs[vertexCount+2].x = triangleVertices[2].x + 0.5f;
                    decalUvs[vertexCount+2].y = triangleVertices[2].z + 0.5f;

                    
                    // Every vertex gets its own index, so triangles never share vertices and
                    // RecalculateNormals later gives each triangle flat normals.
                    decalTriangles[vertexCount] = vertexCount;
                    decalTriangles[vertexCount+1] = vertexCount+1;
                    decalTriangles[vertexCount+2] = vertexCount+2;

                    vertexCount += 3;
                }else{ // Some vertices are (possibly) outside, we need to crop the shape
                    // A triangle with any vertex below or above the box is dropped whole rather
                    // than clipped in Y, so only the four side walls ever clip.
                    if(triangleVertices[0].y < -0.5f || triangleVertices[1].y < -0.5f || triangleVertices[2].y < -0.5f){
                        i += 3;
                        continue;
                    }
                    if(triangleVertices[0].y > 0.5f || triangleVertices[1].y > 0.5f || triangleVertices[2].y > 0.5f){
                        i += 3;
                        continue;
                    }

                    int croppedIndex = 0;
                    Plane plane = new Plane(triangleVertices[0], triangleVertices[1], triangleVertices[2]);

                    // First, each box corner that lies under the triangle in XZ is collected, set
                    // at the triangle's height on its plane.
                    for(int k = 0; k < 4; k++){ // Box vertices in triangle?
                        if(InsideTriangleIgnoreY(triangleVertices[0], triangleVertices[2], triangleVertices[1], boxCornerArray[k])){
                            cropped[croppedIndex++] = pointOnAPlaneWithSampledY(boxCornerArray[k], plane);
                        }
                    }

                    if(croppedIndex < 4){ // Do any further processing if the triangles doesn't cover the whole box
                        for(int k = 0; k < 3; k++){ // Iterate over triangle points, checking if they fit on the box
                            Vector3 start = triangleVertices[k];
                            Vector3 end = triangleVertices[(k+1)%3];
                            Vector3 v1 = end-start;

                            // A triangle corner inside the box is kept as it is, including its Y.
                            if(bounds.Contains(start)){
                                cropped[croppedIndex++] = start;
                            }

                            int count = 0;
                            Vector3 intersection = Vector3.zero;

                            for(int j = 0; j < 4; j++){ // Do edge intersection tests against the box
                                Vector3 boxStart = boxCornerArray[j];
                                Vector3 boxEnd = boxCornerArray[(j+1)%4];

                                // Each triangle edge can cross at most two walls. When a second
                                // crossing is found, the two are ordered by how far along the edge
                                // they lie, measured by the dot product with the edge direction,
                                // so that they stay in edge order.
                                if(LineIntersectionIgnoreY(start, end, boxStart, boxEnd, out intersection)){
                                    if(count == 0){
                                        cropped[croppedIndex++] = intersection;
                                        count++;
                                    }else{
                                        Vector3 v2 = cropped[croppedIndex-1] - start;
                                        Vector3 v3 = intersection - start;

                                        // For an edge from x -1 to x 1, suppose the crossing at x
                                        // 0.5 is stored first. Its dot is 3 and the crossing at x
                                        // -0.5 has a dot of 1, so the swap branch puts the x -0.5
                                        // crossing first.
                                        if(DotIgnoreY(v1, v2) < DotIgnoreY(v1, v3)){
                                            cropped[croppedIndex++] = intersection;
                                        }else{
                                            Vector3 temp = cropped[croppedIndex-1];
                                            cropped[croppedIndex-1] = intersection;
                                            cropped[croppedIndex++] = temp;
                                        }
                                        count++;
                                    }
                                }
                            }
                        }
                    }

                    // Sort to make the fan triangulation convex
                    Vector3 avg = Vector3.zero;
                    // The points are gathered in mixed order, so they are sorted by angle around
                    // their average in XZ; for a convex polygon this gives rim order, and a fan
                    // from the last point then covers the polygon.
                    for(int k = 0; k < croppedIndex; k++){
                        avg += cropped[k];
                    }
                    // With no points the average becomes NaN, but nothing is emitted, because the
                    // fan below needs at least three points.
                    avg /= croppedIndex;

                    for(int k = 0; k < croppedIndex; k++){
                        // Atan2(x, z) measures the angle from +Z; any consistent reference would
                        // do, since only the order matters.
                        scores[k] = Mathf.Atan2(cropped[k].x-avg.x, cropped[k].z-avg.z);
                    }

                    // Insertion sort
                    for(int k = 1; k < croppedIndex; k++){
                        // Swaps scores and cropped together, so each point keeps its own angle.
                        for(int j = k; j > 0 && scores[j] < scores[j-1]; j--){
                            float t = scores[j-1];
                            scores[j-1] = scores[j];
                            scores[j] = t;

                            Vector3 vt = cropped[j-1];
                            cropped[j-1] = cropped[j];
                            cropped[j]=vt;
                        }
                    }

                    // Finally, generate the triangles into the triangle buffer with a fan triangulation
                    if(croppedIndex >= 3){
                        // The fan has its apex at the last sorted point, so n points give n-2
                        // triangles; 5 points give (0,1,4), (1,2,4) and (2,3,4).
                        for(int k = 0; k < croppedIndex-2; k++){
                            decalVertices[vertexCount] = cropped[k] + plane.normal * 0f;
                            decalVertices[vertexCount+1] = cropped[k+1] + plane.normal * 0f;
                            decalVertices[vertexCount+2] = cropped[croppedIndex-1] + plane.normal * 0f;

                            // UVs come from the clipped positions, so a point on the wall at x 0.5
                            // gets u = 1.
                            decalUvs[vertexCount].x = decalVertices[vertexCount].x + 0.5f;
                            decalUvs[vertexCount].y = decalVertices[vertexCount].z + 0.5f;
                            decalUvs[vertexCount+1].x = decalVertices[vertexCount+1].x + 0.5f;
                            decalUvs[vertexCount+1].y = decalVertices[vertexCount+1].z + 0.5f;
                            decalUvs[vertexCount+2].x = decalVertices[vertexCount+2].x + 0.5f;
                            decalUvs[vertexCount+2].y = decalVertices[vertexCount+2].z + 0.5f;

                            decalTriangles[vertexCount] = vertexCount;
                            decalTriangles[vertexCount+1] = vertexCount+1;
                            decalTriangles[vertexCount+2] = vertexCount+2;

                            vertexCount += 3;
                        }
                    }
                }

                i += 3;    
            }
        }

        // Only the first vertexCount entries of the shared buffers belong to this build, and they
        // are copied into arrays of exact size for the mesh.
        Vector3[] finalVertices = new Vector3[vertexCount];
        Array.Copy(decalVertices, finalVertices, vertexCount);
        Vector2[] finalUvs = new Vector2[vertexCount];
        Array.Copy(decalUvs, finalUvs, vertexCount);
        int[] finalTriangles = new int[vertexCount];
        Array.Copy(decalTriangles, finalTriangles, vertexCount);
        Mesh decalMesh = decalContainer.GetComponent<MeshFilter>().mesh; // Use .mesh so the runtime instance may be used
        // Clearing first means that assigning fewer vertices than before cannot leave old
        // triangles indexing past the new array.
        decalMesh.Clear();
        decalMesh.vertices = finalVertices;
        decalMesh.uv = finalUvs;
        decalMesh.triangles = finalTriangles;
        // Normals come from the clipped triangles, because no normals are copied from the source
        // meshes.
        decalMesh.RecalculateNormals();
    }
 
    void Update(){
        if(lastPosition != transform.position || lastRotation != transform.rotation || lastLocalScale != transform.localScale){ // Change detected
            // The radius is half the length of the world scale vector, which is half the box's
            // diagonal, so the sphere encloses the whole box.
            GameObject[] objects = collectObjects(transform.position, transform.lossyScale.magnitude*0.5f);
            constructDecal(gameObject, objects);
 
            lastPosition = gameObject.transform.position;
            lastRotation = gameObject.transform.rotation;
            lastLocalScale = gameObject.transform.localScale;
        }
    }
 
    private static GameObject[] collectObjects(Vector3 position, float radius){ // Collects all decal targets inside a given radius
        // Only objects that have a hit collider and carry DecalTarget on that same object are
        // returned.
        Collider[] cols = Physics.OverlapSphere(position, radius);

        collectionMarker++;

        List<GameObject> objects = new List<GameObject>();
        for(int i = 0; i < cols.Length; i++){
            DecalTarget dt = cols[i].gameObject.GetComponent<DecalTarget>();
            if(dt != null){
                if(dt.collectionAlgorithmMarker != collectionMarker){
                    dt.collectionAlgorithmMarker = collectionMarker;
                    objects.Add(cols[i].gameObject);
                }
            }
        }

        return objects.ToArray();
    }
 
    public static GameObject spawnDecal(Vector3 position, Quaternion rotation, Vector3 scale, Material material, Transform parent){ // Spawns a new decal and builds its mesh from the decal targets around it
        GameObject newDecal = new GameObject();
        newDecal.transform.position = position;
        // The extra -90 degree turn about X makes the box's local Y, the depth axis that clipping
        // drops along, point along the given rotation's backward direction.
        newDecal.transform.rotation = rotation * Quaternion.Euler(-90, 0, 0);
        newDecal.transform.localScale = scale;
        newDecal.AddComponent<MeshFilter>();
        MeshRenderer newDecalRenderer = newDecal.AddComponent<MeshRenderer>();
        newDecalRenderer.material = material;

        // The build runs with the world position already set; the parent is assigned afterwards,
        // and assigning it keeps the world transform.
        GameObject[] foundObjects = collectObjects(position, scale.magnitude*0.5f);
        constructDecal(newDecal, foundObjects);

        newDecal.transform.parent = parent;

        return newDecal;
    }
}
