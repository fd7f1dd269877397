/*
 * Builds the endless-mode scene from generated level data. Setup fills two pools of 100 inactive
 * platform and wall objects and loads prop and premade prefabs into id-keyed dictionaries.
 * CreatePlatforms and CreateWalls take each object from the front of its queue, give it new meshes
 * and a position, activate it and put it back at the end, so each pool works as a ring that reuses
 * its oldest object. CreateInstances and CreatePremades make fresh copies under a separate parent,
 * which RunDestroyCheck prunes by z position and ClearAll replaces as a whole. Awake must run
 * before Setup, and Setup before any Create call.
 */
using ProcGen;
using System.Collections.Generic;
using UnityEngine;

public class EndlessModeObjPool : MonoBehaviour
{

    /// <summary>
    /// Set to the latest instance in Awake so other code can reach the pool directly; a second
    /// instance would overwrite it.
    /// </summary>
    public static EndlessModeObjPool instanceRef;

    /// <summary>
    /// Parent of every object made by CreateInstances and CreatePremades, so destroying it removes
    /// all of them at once.
    /// </summary>
    GameObject nonPooledGameObjectsParent;

    private Object platformPrefab;
    private Material wallMaterial, wallEdgeMaterial;

    /// <summary>
    /// Maps Algorithm.Instance ids to prefabs: 0 to 3 are the mine, axe, ghost platform and speed
    /// capsule, and 100 to 106 are decoration.
    /// </summary>
    Dictionary<int, Object> objectDictionary;
    /// <summary>
    /// Holds only the premades whose prefab actually loaded.
    /// </summary>
    Dictionary<int, Object> premadeDictionary;

    /// <summary>
    /// Each queue is filled with 100 objects in Setup and keeps that count, because every Create
    /// call re-enqueues what it dequeues.
    /// </summary>
    Queue<GameObject> platformPool;
    Queue<GameObject> wallPool;

    /// <summary>
    /// Runs when the component is added, before Setup; the resources loaded here must exist before
    /// the pools are filled.
    /// </summary>
    void Awake()
    {
        instanceRef = this;

        platformPrefab = Resources.Load("Props/Platform");
        wallMaterial = (Material)Resources.Load("Levels/Materials/Wall");
        wallEdgeMaterial = (Material)Resources.Load("Levels/Materials/Wall2");

        platformPool = new Queue<GameObject>();
        wallPool = new Queue<GameObject>();
    }

    /// <summary>
    /// Must follow Awake, which creates the queues and loads the prefab and materials used here.
    /// </summary>
    public void Setup()
    {
        if (nonPooledGameObjectsParent == null)
        {
            nonPooledGameObjectsParent = new GameObject();
            nonPooledGameObjectsParent.transform.parent = transform;
            nonPooledGameObjectsParent.name = "non-pooled objects";
        }

        for (int i = 0; i < 100; i++)
        {

            //Generate platform objects
            GameObject platform = Instantiate(platformPrefab) as GameObject;
            platform.transform.parent = transform;
            platform.SetActive(false);
            platform.name = "platform " + i;

            platformPool.Enqueue(platform);

        }

        for (int i = 0; i < 100; i++)
        {

            //Generate wall objects
			GameObject wall = new GameObject ();
			wall.transform.parent = transform;
			wall.SetActive(false);
			wall.name = "wall " + i;

			wall.AddComponent<MeshFilter>();
			wall.AddComponent<MeshCollider>().convex = true;
			wall.AddComponent<MeshRenderer>().material = wallMaterial;


			GameObject wall_edge = new GameObject ();
			// The edge becomes child 0 of the wall, which CreateWalls reaches through GetChild(0);
			// it sits at the wall's origin.
			wall_edge.transform.parent = wall.transform;
			wall_edge.transform.localPosition = new Vector3 (0, 0, 0);
			wall_edge.name = "wall " + i + " edge";

			wall_edge.AddComponent<MeshFilter>();
			wall_edge.AddComponent<MeshCollider>().convex = true;
			wall_edge.AddComponent<MeshRenderer>().material = wallEdgeMaterial;

			// Set after the edge is attached, so the edge is also scaled 4x through its parent.
			wall.transform.localScale = new Vector3 (4f, 4f, 4f);

            wallPool.Enqueue(wall);

        }

        PremadeMetadata.init();
        premadeDictionary = new Dictionary<int, Object>();

        //Add premades to dictionary
        Algorithm.PremadeData[] dataArr = PremadeMetadata.premades;

        List<int> idsToInvalidate = new List<int>();

        for (int i = 0; i < dataArr.Length; i++)
        {
            // The path is built from the id; for example, id 7 loads Premades/Premade_7.
            Object prefab = Resources.Load("Premades/Premade_" + dataArr[i].id);

            if (prefab == null)
            {
                idsToInvalidate.Add(dataArr[i].id);
                continue;
            }

            // Dictionary.Add throws if two premades share an id.
            premadeDictionary.Add(dataArr[i].id, prefab);  
        }

        if (idsToInvalidate.Count > 0)
        {
            // Sends all ids whose prefab failed to load back to PremadeMetadata in one batch after
            // the loop.
            PremadeMetadata.InvalidatePremades(idsToInvalidate.ToArray());
        }


        objectDictionary = new Dictionary<int, Object>();

        //Add different objects to dictionary
        objectDictionary.Add(0, Resources.Load("Props/Mine", typeof(GameObject)));
        objectDictionary.Add(1, Resources.Load("Props/Axe", typeof(GameObject)));
        objectDictionary.Add(2, Resources.Load("Props/GhostPlatform", typeof(GameObject)));
        objectDictionary.Add(3, Resources.Load("Props/SpeedCapsule", typeof(GameObject)));

        objectDictionary.Add(100, Resources.Load("Props/ArchColumn"));
        objectDictionary.Add(101, Resources.Load("Props/Torch"));
        objectDictionary.Add(102, Resources.Load("Props/FlagSmall"));
        objectDictionary.Add(103, Resources.Load("Props/Flag"));
        objectDictionary.Add(104, Resources.Load("Props/WallChain1"));
        objectDictionary.Add(105, Resources.Load("Props/WallChain2"));
        objectDictionary.Add(106, Resources.Load("Props/WallLoop"));
    }
    
    public void CreatePlatforms(Algorithm.Platform[] platforms)
    {
        for (int i = 0; i < platforms.Length; i++)
        {

            // Dequeue throws on an empty queue, so Setup must have run. With 100 pooled platforms,
            // the 101st platform placed reuses the first one and moves it away from its old spot.
            GameObject platform = platformPool.Dequeue();

            //Render Mesh
            platform.GetComponent<MeshFilter>().sharedMesh = platforms[i].renderMesh.GetMesh();

            //colMeshes
            MeshCollider[] colliders = platform.GetComponents<MeshCollider>();

            foreach (MeshCollider c in colliders)
            {
                // Destroy takes effect at the end of the frame, so the old colliders are still
                // attached while the new ones are added below; each collision mesh gets its own
                // convex collider.
                Destroy(c);
            }

            for (int v = 0; v < platforms[i].collisionMeshes.Length; v++)
            {
                MeshCollider targetCol = platform.AddComponent<MeshCollider>();
                targetCol.sharedMesh = platforms[i].collisionMeshes[v].GetCollMesh();

                targetCol.convex = true;
            }


            platform.transform.position = platforms[i].position;
            platform.transform.rotation = Quaternion.Euler(platforms[i].rotation);

            platform.transform.parent = transform;
            platform.SetActive(true);

            platformPool.Enqueue(platform);
        }
    }

    public void CreateInstances(Algorithm.Instance[] instances)
    {
        for (int i = 0; i < instances.Length; i++)
        {
            
            Object tempReference;

            // An unknown id is logged and skipped, so one bad id doesn't stop the remaining
            // instances.
            if (objectDictionary.TryGetValue(instances[i].id, out tempReference))
            {
                
                GameObject spawned = Instantiate(tempReference, instances[i].position, instances[i].rotation) as GameObject;
                spawned.transform.localScale = instances[i].scale;
                spawned.transform.parent = nonPooledGameObjectsParent.transform;

                // Mines get fixed kill and override radii after spawning.
                if (instances[i].id == 0)
                {
                    spawned.GetComponentInChildren<Mine>().killRadius = 1.75f;
                    spawned.GetComponentInChildren<Mine>().overrideMineRadius = 3.0f;
                }             
                

                if (instances[i].id == 1)
                {
                    // Each axe gets a random animation offset between -1 and 1.
                    spawned.GetComponent<AxeAnimation>().offset = Random.Range(-1f, 1f);
                }

                if (instances[i].id == 3)
                {
                    // A speed capsule is removed unless some collider lies within 5 units below it
                    // along its own down axis, for example when it is spawned over a gap.
                    if (!Physics.Raycast(spawned.transform.position, spawned.transform.up * -1f, 5f))
                    {
                        Destroy(spawned);
                    }
                }
            }
            else
            {
                Debug.LogError("Cannot find object to instantiate! ID: " + instances[i].id);
            }
        }
    }

    public void CreateWalls(Algorithm.Platform[] walls)
    {
        for (int i = 0; i < walls.Length; i++)
        {

            // Uses the same ring reuse as platforms; only the first collision mesh is used, and no
            // rotation is set here.
            GameObject wall = wallPool.Dequeue();

            wall.GetComponent<MeshFilter>().sharedMesh = walls[i].renderMesh.GetWallMesh();
            wall.GetComponent<MeshCollider>().sharedMesh = walls[i].collisionMeshes[0].GetCollMesh();

            wall.transform.position = walls[i].position;

            // Child 0 is the edge object built in Setup.
            GameObject wallEdge = wall.transform.GetChild(0).gameObject;

			wallEdge.GetComponent<MeshFilter>().sharedMesh = walls[i].edgeMesh.GetWallMesh();
			wallEdge.GetComponent<MeshCollider>().sharedMesh = walls[i].edgeMesh.GetCollMesh();

			wall.SetActive(true);
			wallPool.Enqueue(wall);
		}
	}

    public void CreatePremades(Algorithm.Premade[] premades)
    {

        for (int i = 0; i < premades.Length; i++)
		{
            Object tempReference;

            if (premadeDictionary.TryGetValue(premades[i].id, out tempReference))
            {
                
                GameObject premade = Instantiate(tempReference) as GameObject;
                premade.name = "Prefab_" + premades[i].id;
                premade.transform.parent = nonPooledGameObjectsParent.transform;
                premade.transform.position = premades[i].position;
                // Every premade gets the same 180-degree turn about Y and double scale; only its
                // id and position come from the data.
                premade.transform.rotation = Quaternion.Euler(0, 180, 0);
                premade.transform.localScale = new Vector3(2f, 2f, 2f);

            }
            else
            {
                Debug.LogError("Couldn't spawn premade, ID doesn't exist in dictionary!");
            }



			
		}        
    }

    /// <summary>
    /// Destroys spawned objects whose z is below targetDistance; for example, with 50, an object at
    /// z 42 is destroyed and one at z 50 stays. Pooled platforms and walls are not under this
    /// parent, so they are untouched.
    /// </summary>
    public void RunDestroyCheck(int targetDistance)
    {
        foreach (Transform t in nonPooledGameObjectsParent.transform)
        {
            Vector3 position = t.transform.position;

            if (position.z < targetDistance)
            {
                // Destruction is deferred to the end of the frame, so the child list doesn't
                // change while it is being enumerated.
                Destroy(t.gameObject);
            }

        }        
    }

    /// <summary>
    /// Pooled objects are only deactivated and stay queued for reuse, while every spawned object is
    /// destroyed along with its parent.
    /// </summary>
    public void ClearAll()
    {
        //Deactivate platforms

        GameObject[] activePlatforms = platformPool.ToArray();

        for (int i = 0; i < activePlatforms.Length; i++)
        {
            activePlatforms[i].SetActive(false);
        }

        //Deactivate walls

        GameObject[] activeWalls = wallPool.ToArray();

        for (int i = 0; i < activeWalls.Length; i++)
        {
            activeWalls[i].SetActive(false);
        }

        //Destroy objects

        Destroy(nonPooledGameObjectsParent);

        //Recreate nonpooled object parent
        nonPooledGameObjectsParent = new GameObject();
        // A new empty parent is made so later Create calls and RunDestroyCheck have a transform to
        // use.
        nonPooledGameObjectsParent.transform.parent = transform;
        nonPooledGameObjectsParent.name = "other objects";
    }

}
