/*
 * Rebuilds a ribbon mesh in every LateUpdate from the Path points a Projectile writes. Each point
 * gets two vertices, offset sideways in the horizontal plane. A point fades out alive seconds
 * after its own time, measured from the trail's start, and the first and last points are always
 * transparent. kill only records the time of death; drawing continues until alive seconds after
 * that, and then the trail destroys its own GameObject.
 */
using UnityEngine;

public class ProjectileTrail : MonoBehaviour
{
	public Material material;
	public float lifeTime = 4.2f;
	public float size = 0.5f;
	public float uvScale = 1.0f;
    public Path path;
	public float trailStartTime;
	public float[] sizes;

	/// <summary>
	/// -1 means the trail is still alive. kill replaces it with the current time.
	/// </summary>
	public float death = -1.0f;

    // Use this for initialization
	void Start ()
    {
		gameObject.name = "ProjectileTrail";
		gameObject.AddComponent<MeshFilter>();
		gameObject.AddComponent<MeshRenderer>();

		GetComponent<Renderer>().material = material;

        trailStartTime = Time.time;
    }

    public void kill()
    {
        death = Time.time;
    }

    // Update is called once per frame
    void LateUpdate ()
    {
		float alive = lifeTime;
		float decayTime;
		if (death != -1)
		{
			decayTime = death - trailStartTime;
			// Trails killed soon after starting fade faster. Killed within 0.25 s, alive is 4.2 ×
			// 0.25 = 1.05 s; within 0.5 s, it is 2.1 s.
			if (decayTime < 0.25f)
			{
				alive *= 0.25f;
			}
			else if (decayTime < 0.5f)
			{
				alive *= 0.5f;
			}
		}

		float absLiveTime = Time.time - trailStartTime;

        int newPointsCount = (int) path.count;
        // Each point needs a neighbour to get a direction, so with fewer than two points the mesh
        // is left unchanged.
        if (newPointsCount > 1) {
            Vector3[] newVertices = new Vector3[newPointsCount*2];
            Vector2[] newUV = new Vector2[newPointsCount*2];
            Color[] newColors = new Color [newPointsCount*2];
            int[] indices = new int[(newPointsCount-1) * 6];

            float firstTimestamp = path.points[0].timeStamp;
            float tEnd = path.points[newPointsCount-1].timeStamp - path.points[0].timeStamp;
            // t runs from 0 at the first point to 1 at the last and sets the u coordinate.
            float tEndM = 1/tEnd;
            Color invisibleColor = new Color(1, 1, 1, 0);
        
            for (int i = 0; i < newPointsCount; i++) {

                PathPoint point = path.points[i];
                float time = point.timeStamp - firstTimestamp;
                Vector3 delta;
                float t = time * tEndM;


                if(i == 0)
                {
                    // The first point takes its direction from the next point; every other point
                    // uses the previous one.
                    delta = point.position - path.points[i+1].position;
                }else{
                    delta = path.points[i-1].position - point.position;
                }

                
                {
                    // delta is rotated 90 degrees in the XZ plane and y is ignored. For a purely
                    // vertical segment it is zero, and Normalize leaves it zero, so both vertices
                    // land on the point.
                    Vector3 sideDelta = new Vector3(-delta.z, 0, delta.x);
                    sideDelta.Normalize();
                    
                    // Adds a sideways wobble of up to 0.025 whose phase comes from the timestamp.
                    Vector3 perpDelta = sideDelta * Mathf.Sin(point.timeStamp * 100) * 0.025f;

                    newVertices[i*2]   = point.position + sideDelta * size * 0.5f + perpDelta;
                    newVertices[i*2+1] = point.position + -sideDelta * size * 0.5f + perpDelta;
                    
                    Color toColor;
                    if(i == 0 || i == newPointsCount-1 || absLiveTime > (time + alive))
                    {
                        toColor = invisibleColor;
                    }
                    else if (absLiveTime > time)
                    {
                        // Example: with alive = 4.2, a point at time 1.0, and absLiveTime = 3.1,
                        // alpha is 1 − 2.1/4.2 = 0.5.
                        toColor = new Color(1, 1, 1, 1 - (absLiveTime - time) / alive);
                    }else
                    {
                        toColor = Color.white;
                    }
                    newColors[i*2]   = toColor;
                    newColors[i*2+1] = toColor;
                    
                    newUV[i*2]   = new Vector2(t * uvScale, 0);
                    newUV[i*2+1] = new Vector2(t * uvScale, 1);
                    // A split point gets no quad back to the previous point, which leaves a gap.
                    // Its index slots stay zero and form degenerate triangles that draw nothing.
                    if (i > 0 && !point.split) {
                        indices[(i-1)*6]   = i*2 -2;
                        indices[(i-1)*6+1] = i*2 -1;
                        indices[(i-1)*6+2] = i*2 + 0;

                        indices[(i-1)*6+3] = i*2 +1;
                        indices[(i-1)*6+4] = i*2 + 0;
                        indices[(i-1)*6+5] = i*2 -1;
                    }
                }
            }

            Mesh mesh = GetComponent<MeshFilter>().mesh;
            // Clearing first stops old triangles from indexing past the new, larger vertex array.
            mesh.Clear();
            mesh.vertices = newVertices;
            mesh.uv = newUV;
            mesh.colors = newColors;
            mesh.triangles = indices;
        }

		if (death != -1)
		{
			// The trail is destroyed once alive seconds have passed since kill.
			if (Time.time - death > alive)
			{
				Destroy(gameObject);
			}
		}
    }
}
