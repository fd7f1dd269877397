/*
 * Generates an endless five-lane course in chunks. Each Get call walks a distance counter forward
 * one step at a time and places platforms, hazards, columns, walls, wall decorations, ghost-bridge
 * pieces and premade sections. It then turns the platform and wall layouts into meshes through
 * MeshGenerator and returns everything in a Packet. Per-lane progress lives in platformPositions:
 * each new piece is anchored at the furthest lane and pushes that array forward. A seeded random
 * walk of 32 values drives GetHeightOffset, which lifts pieces by their z, while timers switch
 * between normal, teleport and gravity phases and a distance-based difficulty tunes lengths,
 * hazards and premade choice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ProcGen
{
    public class Algorithm
    {
        /// <summary>
        /// Raw mesh arrays handed between the generator and MeshGenerator; the three submesh index
        /// arrays let one render mesh carry three materials.
        /// </summary>
        public class MeshData
        {
            public Vector3[] vertices;
            public int[] triangles;
            public Vector3[] normals;
            public Vector2[] uvs;

            public int[] submesh0;
            public int[] submesh1;
            public int[] submesh2;

            public Vector2[] submesh0uv;
            public Vector2[] submesh1uv;
            public Vector2[] submesh2uv;

            public MeshData()
            {
            }
            /// <summary>
            /// Vertices are assigned before triangles because Unity checks triangle indices against
            /// the current vertex count.
            /// </summary>
            public Mesh GetMesh()
            {
                Mesh mesh = new Mesh();
                mesh.vertices = vertices;
                mesh.triangles = triangles;
                mesh.normals = normals;
                mesh.uv = uvs;
                mesh.subMeshCount = 3;
                mesh.SetTriangles(submesh0, 0);
                mesh.SetTriangles(submesh1, 1);
                mesh.SetTriangles(submesh2, 2);
                // The first argument of SetUVs is the UV channel, not the submesh, so submesh0uv
                // replaces uvs in channel 0 and the other two fill channels 1 and 2; each array
                // must match the vertex count.
                if (submesh0uv != null) mesh.SetUVs(0, new List<Vector2>(submesh0uv));
                if (submesh1uv != null) mesh.SetUVs(1, new List<Vector2>(submesh1uv));
                if (submesh2uv != null) mesh.SetUVs(2, new List<Vector2>(submesh2uv));
                return mesh;
            }

            /// <summary>
            /// Positions and triangles only, enough for a collider; normals, UVs and submeshes are
            /// left out.
            /// </summary>
            public Mesh GetCollMesh()
            {
                return new Mesh() { vertices = vertices, triangles = triangles };
            }

            /// <summary>
            /// Single-submesh variant that keeps normals and UVs, for wall pieces.
            /// </summary>
            public Mesh GetWallMesh()
            {
                return new Mesh() { vertices = vertices, triangles = triangles, normals = normals, uv = uvs };
            }
        }
        /// <summary>
        /// Metadata for a premade section, sortable by difficulty so GetPremade can order its
        /// candidates.
        /// </summary>
        public class PremadeData : System.IComparable<PremadeData>
        {
            public int id;
            public bool allowInNormal;
            public bool allowInTeleport;
            public bool allowInGravity;
            public float difficulty;
            public int length;
            /// <summary>
            /// Lane offsets from the lane the premade is placed on; ShiftPlatformPositions advances
            /// each listed lane by length + 1, and GetPremade rejects premades whose offsets leave
            /// lanes 0 to 4.
            /// </summary>
            public int[] endPoints;

            public PremadeData(int id, float difficulty, int length, bool allowInNormal, bool allowInTeleport, bool allowInGravity)
            {
                this.id = id;
                this.difficulty = difficulty;
                this.length = length;
                this.allowInNormal = allowInNormal;
                this.allowInTeleport = allowInTeleport;
                this.allowInGravity = allowInGravity;
                // A one-element array holds 0, so by default only the lane the premade is placed
                // on advances.
                endPoints = new int[1];
            }
            public PremadeData(int id, float difficulty, int length, bool allowInNormal, bool allowInTeleport, bool allowInGravity,params int[] endPoints)
            {
                this.id = id;
                this.difficulty = difficulty;
                this.length = length;
                this.allowInNormal = allowInNormal;
                this.allowInTeleport = allowInTeleport;
                this.allowInGravity = allowInGravity;
                this.endPoints = endPoints;
            }
            public int CompareTo(PremadeData other)
            {
                return difficulty.CompareTo(other.difficulty);
            }
        }

        /// <summary>
        /// Layout of one platform in grid units: lane index and distance along the track, later
        /// scaled by 8 on x and 4 on z.
        /// </summary>
        internal struct PlatformData
        {
            public int startLane;
            public int startDistance;
            public int length;
            /// <summary>
            /// When false the main lane is only a 2-long stub and the course continues through the
            /// turn branches.
            /// </summary>
            public bool straight;
            public bool turnsLeft;
            public bool turnsRight;
            public int turnLeftStart;
            public int turnRightStart;
            public int turnLeftLength;
            public int turnRightLength;
            /// <summary>
            /// Curve height at the start, and the globalHeightDistanceOffset in force when the
            /// platform was created; both are kept for bending after the loop.
            /// </summary>
            public float heightOffset;
            public float globalOffset;

            public PlatformData(int startLane, int startDistance, int length)
            {
                this.startLane = startLane;
                this.startDistance = startDistance;
                this.length = length;
                straight = true;
                this.turnsLeft = false;
                this.turnsRight = false;
                this.turnLeftStart = 0;
                this.turnRightStart = 0;
                this.turnLeftLength = 0;
                this.turnRightLength = 0;
                heightOffset = 0f;
                globalOffset = 0f;
            }
        }

        /// <summary>
        /// Wall segment; position is in grid units until GetPlatformWalls scales it by 4, while
        /// length stays in grid units.
        /// </summary>
        internal struct WallData
        {
            public Vector3 position;
            public int length;

            public WallData(Vector3 position, int length)
            {
                this.position = position;
                this.length = length;
            }
        }

        /// <summary>
        /// Position and Euler rotation pairs, used both as wall decoration spots and as per-type
        /// offsets in decorOffsets.
        /// </summary>
        internal struct DecorData
        {
            public Vector3 position;
            public Vector3 rotation;

            public DecorData(Vector3 position, Vector3 rotation)
            {
                this.position = position;
                this.rotation = rotation;
            }
        }

        /// <summary>
        /// Placed prefab by id; the shown ids are 0 and 1 for hazards, 2 for ghost-bridge pieces, 3
        /// at platform centers, 100 for columns and 101 to 106 for wall decorations.
        /// </summary>
        public struct Instance
        {
            public int id;
            public Vector3 position;
            public Quaternion rotation;
            public Vector3 scale;

            public Instance(int id, Vector3 position)
            {
                this.id = id;
                this.position = position;
                rotation = Quaternion.identity;
                scale = Vector3.one;
            }
            public Instance(int id, Vector3 position, Quaternion rotation)
            {
                this.id = id;
                this.position = position;
                this.rotation = rotation;
                scale = Vector3.one;
            }
            public Instance(int id, Vector3 position, Quaternion rotation, Vector3 scale)
            {
                this.id = id;
                this.position = position;
                this.rotation = rotation;
                this.scale = scale;
            }
        }

        /// <summary>
        /// Mesh set for one placed piece; in Get the collision meshes are the per-piece meshes and
        /// the render mesh is built from them.
        /// </summary>
        public struct Platform
        {
            public MeshData renderMesh;
            public MeshData edgeMesh;
            public MeshData[] collisionMeshes;
            public Vector3 position;
            public Vector3 rotation;

            public Platform(MeshData renderMesh, MeshData[] collisionMeshes, Vector3 position)
            {
                this.renderMesh = renderMesh;
                this.collisionMeshes = collisionMeshes;
                this.position = position;
                edgeMesh = null;
                rotation = Vector3.zero;
            }
            public Platform(MeshData renderMesh, MeshData edgeMesh, MeshData[] collisionMeshes, Vector3 position)
            {
                this.renderMesh = renderMesh;
                this.collisionMeshes = collisionMeshes;
                this.position = position;
                this.edgeMesh = edgeMesh;
                rotation = Vector3.zero;
            }
        }

        public struct Premade
        {
            public int id;
            public Vector3 position;

            public Premade(int id, Vector3 position)
            {
                this.id = id;
                this.position = position;
            }
        }

        /// <summary>
        /// Output of one Get call.
        /// </summary>
        public struct Packet
        {
            public Platform[] platforms;
            public Platform[] decorPlatforms;
            public Instance[] instances;
            public Premade[] premades;
            public Platform[] walls;

            /// <summary>
            /// walls and decorPlatforms start null and are filled by Get only when non-empty, so
            /// consumers must check them.
            /// </summary>
            public Packet(Platform[] platforms, Instance[] instances, Premade[] premades)
            {
                this.platforms = platforms;
                this.instances = instances;
                this.premades = premades;
                walls = null;
                decorPlatforms = null;
            }
        }

        /// <summary>
        /// Lane count; lanes are indexed 0 to 4, and several checks hard-code 4 as the last lane.
        /// </summary>
        private const int width = 5;

        private enum PlayerState { Normal, Gravity, Teleport };
        /// <summary>
        /// Per lane, the grid distance up to which content has been laid; the largest entry marks
        /// the lane every new piece is anchored to.
        /// </summary>
        private int[] platformPositions;
        /// <summary>
        /// Random walk of heights in 0 to 1 that GetHeightOffset interpolates between.
        /// </summary>
        private float[] perlinNoisePoints;

        /// <summary>
        /// A rest section adds chillLength + 1 = 16 units to its lane.
        /// </summary>
        private int chillLength = 15;
        private int chillTimer;
        private int chillTimerMin = 150;
        private int chillTimerMax = 200;

        private int minPlatformLength = 3;
        private int maxPlatformLength = 15;
        private float platformDifficulty = 1f;
        private float hazardDifficulty = 1.5f;
        /// <summary>
        /// Starting values are overwritten by SetDifficulty on the first step of Get.
        /// </summary>
        private float premadeDifficulty = 0.1f;
        private float platformTurnChance = 0.85f;
        private float platformColumnChance = 0.7f;
        private float platformWallChance = 0.85f;
        private float wallDecorChance = 0.5f;
        private float premadeSpawnChance = 0.1f;
        private float ghostPlatformChance = 0.2f;

        /// <summary>
        /// Stops two ghost bridges in a row; premades and regular platforms clear it.
        /// </summary>
        private bool lastSpawnWasGhostPlatform;

        /// <summary>
        /// Counts every step processed, skipped or not, and feeds SetDifficulty.
        /// </summary>
        public int globalDistance;
        /// <summary>
        /// Distance already covered by premades, bridges and the end-of-call catch-up; steps below
        /// it are skipped.
        /// </summary>
        public int spawnedDistance;
        /// <summary>
        /// Shifts the height curve so the course resumes after a premade near the height it had at
        /// the premade's entry.
        /// </summary>
        private int globalHeightDistanceOffset;
        /// <summary>
        /// Height captured on entering the gravity phase; every gravity-phase premade is placed at
        /// it.
        /// </summary>
        private float gravityHeightOffset;

        /// <summary>
        /// Bounds for the steps between phase changes; integer Random.Range excludes the upper
        /// bound, giving 20 to 119.
        /// </summary>
        private int stateChangeMin = 20;
        private int stateChangeMax = 120;
        private int stateChangeTimer;
        private PlayerState playerState;

        /// <summary>
        /// Seeds the shared UnityEngine.Random state, so the generated course repeats for a seed
        /// only if nothing else draws from it in between.
        /// </summary>
        public Algorithm(int seed)
        {
            platformPositions = new int[width];
            // Only the middle lane starts ahead, at 3, so GetFurthestIndex picks lane 2 first and
            // the course begins in the center.
            platformPositions[2] = 3;

            UnityEngine.Random.seed = seed;

            // Starts at 0.35 and each next value moves by up to 0.5 either way, clamped to 0 to 1.
            perlinNoisePoints = new float[32];
            perlinNoisePoints[0] = 0.35f;
            for (int i = 1; i < 32; i++)
            {
                float step = UnityEngine.Random.Range(-0.5f, 0.5f);
                perlinNoisePoints[i] = Mathf.Clamp01(perlinNoisePoints[i - 1] + step);
            }

            // Integer Range excludes the maximum, so the first rest section comes after 150 to 199
            // steps.
            chillTimer = UnityEngine.Random.Range(chillTimerMin, chillTimerMax);

            // The first phase change comes sooner: Range(5, 30) gives 5 to 29 steps.
            stateChangeTimer = UnityEngine.Random.Range(stateChangeMin / 4, stateChangeMax / 4);

            // The table is static, filled by the first instance and shared by later ones; its six
            // entries match Range(0, 6) in GetWallDecorations.
            if (decorOffsets == null)
                decorOffsets = new DecorData[]
                {
                    new DecorData(new Vector3(0,2,0), new Vector3(-90,-90,0)),
                    new DecorData(new Vector3(0,4,0), new Vector3(-90,180,0)),
                    new DecorData(new Vector3(0,8,0), new Vector3(-90,180,0)),
                    new DecorData(new Vector3(0,3,0), new Vector3(-90,180,0)),
                    new DecorData(new Vector3(0,3,0), new Vector3(-90,180,0)),
                    new DecorData(new Vector3(0,2,0), new Vector3(-90,180,0)),
                };
        }

        private static List<PremadeData> premadeList = null;
        private int currJumpDistance = 3;
        private static DecorData[] decorOffsets;

        /// <summary>
        /// Processes length distance steps. Each step either skips ahead, places a rest section, or
        /// runs the phase change and the current phase's generation, and all of this updates
        /// platformPositions as it goes. Only after the loop are platforms turned into meshes,
        /// which is why each PlatformData keeps the height offset that was current when it was
        /// made.
        /// </summary>
        public Packet Get(int length)
        {
            List<PlatformData> platforms = new List<PlatformData>();
            List<PlatformData> decorPlatforms = new List<PlatformData>();
            List<Instance> instances = new List<Instance>();
            List<Premade> premades = new List<Premade>();
            List<Platform> walls = new List<Platform>();

            int hazCount = 0;

            for (int i = 0; i < length; i++)
            {
                // Difficulty rises with distance: at globalDistance 15 the target is 1, which
                // already saturates platform and premade difficulty.
                SetDifficulty(globalDistance / 15f);
                chillTimer--;
                stateChangeTimer--;
                // Steps covered by earlier content only advance the counter, but both timers still
                // tick, so a long premade brings the next rest or phase change closer.
                if (globalDistance < spawnedDistance)
                {
                    globalDistance++;
                    continue;
                }

                // Rest sections are withheld in the gravity phase; chillTimer keeps dropping there
                // and fires on the first step after leaving it.
                if (chillTimer <= 0 && playerState != PlayerState.Gravity)
                {
                    int furthestIndex = 0;
                    for (int j = 0; j < platformPositions.Length; j++)
                    {
                        if (platformPositions[j] > platformPositions[furthestIndex]) furthestIndex = j;
                    }
                    // Premade placement used throughout: x is lane × 8, y is the curve height +
                    // 16, and z is one unit past the lane end, times 4.
                    premades.Add(new Premade(0, new Vector3(furthestIndex * 2 * 4, GetHeightOffset(platformPositions[furthestIndex] * 4) + 16, ((platformPositions[furthestIndex] + 1) * 4))));

                    spawnedDistance += chillLength + 1;
                    // Only the furthest lane is advanced; the other lanes keep their positions.
                    platformPositions[furthestIndex] += chillLength + 1;
                    // Shifting by 17 × 4 = 68 cancels the earliest next platform's move: with the
                    // lane at 40 the premade's height is sampled at z 160, and a platform starting
                    // at 57 samples 228 − 68 = 160.
                    globalHeightDistanceOffset += (chillLength + 2) * 4;
                    chillTimer = UnityEngine.Random.Range(chillTimerMin, chillTimerMax);
                }
                else
                {

                    if (stateChangeTimer <= 0)
                    {
                        int furthestIndex = GetFurthestIndex();
                        Premade p;
                        // Phases cycle Normal to Teleport to Gravity and back, each change placing
                        // premade 1, 2 or 3 at the furthest lane and advancing it by 4, 6 or 9
                        // units.
                        switch (playerState)
                        {
                            case PlayerState.Normal:
                                p = new Premade(1, new Vector3(furthestIndex * 2 * 4, GetHeightOffset(platformPositions[furthestIndex] * 4) + 16, ((platformPositions[furthestIndex] + 1) * 4)));
                                premades.Add(p);
                                playerState = PlayerState.Teleport;
                                spawnedDistance += 4;
                                platformPositions[furthestIndex] += 4;
                                globalHeightDistanceOffset += 20;
                                break;
                            case PlayerState.Teleport:
                                // Recorded here so every premade in the coming gravity phase sits
                                // at this one height instead of following the curve.
                                gravityHeightOffset = GetHeightOffset(platformPositions[furthestIndex] * 4);
                                p = new Premade(2, new Vector3(furthestIndex * 2 * 4, GetHeightOffset(platformPositions[furthestIndex] * 4) + 16, ((platformPositions[furthestIndex] + 1) * 4)));
                                premades.Add(p);
                                playerState = PlayerState.Gravity;
                                spawnedDistance += 6;
                                platformPositions[furthestIndex] += 6;
                                globalHeightDistanceOffset += 24;
                                break;
                            case PlayerState.Gravity:
                                p = new Premade(3, new Vector3(furthestIndex * 2 * 4, GetHeightOffset(platformPositions[furthestIndex] * 4) + 16, ((platformPositions[furthestIndex] + 1) * 4)));
                                premades.Add(p);
                                playerState = PlayerState.Normal;
                                spawnedDistance += 9;
                                platformPositions[furthestIndex] += 9;
                                globalHeightDistanceOffset += 36;
                                break;
                        }
                        // The phase change and the new phase's first generation run in the same
                        // step.
                        stateChangeTimer = UnityEngine.Random.Range(stateChangeMin, stateChangeMax);
                    }

                    switch (playerState)
                    {
                        case PlayerState.Normal:
                        case PlayerState.Teleport:
                            bool generatePlatform = true;

                            // A 10% roll tries a premade; GetPremade returns id 0 when nothing
                            // fits, and then a platform is generated instead.
                            if (UnityEngine.Random.Range(0f,1f) < premadeSpawnChance)
                            {
                                PremadeData data = GetPremade();
                                if (data.id != 0)
                                {
                                    generatePlatform = false;
                                    int furthestIndex = GetFurthestIndex();
                                    // furthestIndex * 8 matches the furthestIndex * 2 * 4 used for
                                    // the other premades.
                                    premades.Add(new Premade(data.id, new Vector3(furthestIndex * 8, GetHeightOffset(platformPositions[furthestIndex] * 4) + 16, ((platformPositions[furthestIndex] + 1) * 4))));
                                    ShiftPlatformPositions(data);
                                    spawnedDistance += data.length + 1;
                                    globalHeightDistanceOffset += (data.length + 1) * 4;
                                    lastSpawnWasGhostPlatform = false;
                                }
                                else
                                {
                                    generatePlatform = true;
                                }
                            }

                            if (generatePlatform)
                            {
                                // Ghost bridges are skipped right after another bridge; the flag
                                // is cleared by premades and regular platforms.
                                if (!lastSpawnWasGhostPlatform && UnityEngine.Random.Range(0f, 1f) < ghostPlatformChance)
                                {
                                    //spawn ghost bridge
                                    int furthestIndex = GetFurthestIndex();
                                    // misalignment is −1, 0 or +1 but never leaves lanes 0 to 4:
                                    // lane 0 cannot go left and lane 4 cannot go right.
                                    int minus = (furthestIndex > 0) ? -1 : 0;
                                    int plus = (furthestIndex < 4) ? 1 : 0;
                                    int misalignment = UnityEngine.Random.Range(minus, plus + 1);
                                    int bridgeLength = UnityEngine.Random.Range(1, 6);
                                    // Example: 2 pieces at jump 3 with lane 2, lane end 10 and
                                    // misalignment +1 cover 6 units, giving pieces at x 16 and 20
                                    // and z 48 and 60.
                                    int lengthInDist = bridgeLength * currJumpDistance;
                                    for (int j = 0; j < bridgeLength; j++)
                                    {
                                        // x only reaches j / bridgeLength of the way to the target
                                        // lane, so pieces never sit exactly over it.
                                        float xPos = ((float)j / bridgeLength);
                                        xPos *= misalignment;
                                        xPos += furthestIndex;

                                        float zPos = platformPositions[furthestIndex] + 2;
                                        zPos += ((float)j / bridgeLength) * lengthInDist;
                                        zPos *= 4;

                                        float yPos = GetHeightOffset(zPos) + 19;
                                        instances.Add(new Instance(2, new Vector3(xPos * 8f, yPos, zPos), Quaternion.identity, new Vector3(2, 2, 2)));
                                    }
                                    lastSpawnWasGhostPlatform = true;
                                    // The target lane is set to the bridge end; when misalignment
                                    // is nonzero the source lane keeps its position. The height
                                    // shift is unchanged, so pieces follow the curve.
                                    platformPositions[furthestIndex + misalignment] = platformPositions[furthestIndex] + lengthInDist;
                                    spawnedDistance += lengthInDist;
                                }
                                else
                                {
                                    // One candidate index is kept for sure; each other candidate
                                    // is kept with a 90% chance.
                                    PlatformData[] newPlatforms = GetPotentialPlatforms();
                                    List<PlatformData> potentialDecorPlatforms = new List<PlatformData>();
                                    int random = UnityEngine.Random.Range(0, newPlatforms.Length);
                                    for (int j = 0; j < newPlatforms.Length; j++)
                                    {
                                        float decorSpawnChance = random == j ? 1 : 0.9f;
                                        if (UnityEngine.Random.Range(0f, 1f) < decorSpawnChance)
                                        {
                                            newPlatforms[j].heightOffset = GetHeightOffset(newPlatforms[j].startDistance * 4);
                                            // Stored with the platform because later steps in this
                                            // call may shift the offset before BendPlatform runs
                                            // after the loop.
                                            newPlatforms[j].globalOffset = globalHeightDistanceOffset;
                                            potentialDecorPlatforms.Add(newPlatforms[j]);
                                            platforms.Add(newPlatforms[j]);
                                            // Lanes move right away so the next step anchors to
                                            // the new furthest lane.
                                            ShiftPlatformPositions(newPlatforms[j]);

                                            Instance[] platformHazards = GetPlatformHazards(newPlatforms[j]);
                                            for (int k = 0; k < platformHazards.Length; k++)
                                            {
                                                // Hazards come back without curve height; it is
                                                // added here at each hazard's own z.
                                                platformHazards[k].position += new Vector3(0f, GetHeightOffset(platformHazards[k].position.z), 0f);
                                                instances.Add(platformHazards[k]);
                                            }
                                            hazCount += platformHazards.Length;
                                            Vector2[] platformPos = GetColumnsForPlatform(newPlatforms[j]);
                                            for (int k = 0; k < platformPos.Length; k++)
                                            {
                                                //offset by 0.5f to spawn the column from the center, rather than the edge
                                                instances.Add(new Instance(100, new Vector3(platformPos[k].x, 4.1f, platformPos[k].y + 0.5f) * 4f + new Vector3(0f, GetHeightOffset((platformPos[k].y + 0.5f) * 4f), 0f), Quaternion.Euler(270, 0, 0), new Vector3(2f, 2f, 2f)));
                                            }
                                        }
                                        // Runs for every candidate longer than 2, kept or not: an
                                        // id 3 instance at its middle, e.g. length 6 and start 20
                                        // gives z (20 + 3) × 4 = 92.
                                        if (newPlatforms[j].length > 2)
                                        {
                                            float platformCenter = newPlatforms[j].length * 0.5f;
                                            Vector3 hazPos = new Vector3(newPlatforms[j].startLane * 2, 5.1f, newPlatforms[j].startDistance + platformCenter);
                                            Instance p = new Instance(3, hazPos * 4f, Quaternion.identity, new Vector3(1, 1, 1));
                                            p.position += new Vector3(0f, GetHeightOffset(p.position.z), 0f);
                                            instances.Add(p);
                                        }
                                    }

                                    // Walls come only from kept platforms, but the instance list
                                    // holds everything placed so far in this call, so swingers
                                    // from earlier steps can also remove walls.
                                    WallData[] wallData = GetPlatformWalls(potentialDecorPlatforms.ToArray(), instances.ToArray());
                                    List<WallData> appliedWalls = new List<WallData>();
                                    for (int j = 0; j < wallData.Length; j++)
                                    {
                                        if (UnityEngine.Random.Range(0f, 1f) < platformWallChance)
                                        {
                                            wallData[j].position += new Vector3(0f, GetHeightOffset(wallData[j].position.z), 0f);
                                            MeshData wallRenderMesh = MeshGenerator.GenerateWallMesh(wallData[j]);
                                            MeshData wallEdgeMesh = MeshGenerator.GenerateWallEdgeMesh(wallData[j]);
                                            // The render mesh also serves as the wall's only
                                            // collision mesh.
                                            walls.Add(new Platform(wallRenderMesh, wallEdgeMesh, new MeshData[] { wallRenderMesh }, wallData[j].position));
                                            appliedWalls.Add(wallData[j]);
                                        }
                                    }
                                    lastSpawnWasGhostPlatform = false;

                                    // Only walls that passed the 85% roll get decorations.
                                    Instance[] wallDecorations = GetWallDecorations(appliedWalls.ToArray());
                                    if (wallDecorations != null && wallDecorations.Length > 0)
                                    {
                                        instances.AddRange(wallDecorations);
                                    }
                                }
                            }

                            break;

                        // Every unskipped gravity step places a premade; if none allows gravity,
                        // the fallback id 0 with length 15 is placed and its lane advances by 16.
                        case PlayerState.Gravity:
                            PremadeData gravityPremade = GetPremade();
                            int furthestGravIndex = GetFurthestIndex();
                            float gravityZPos = ((platformPositions[furthestGravIndex] + 1) * 4);
                            // Height is the value captured when the phase began, not the curve at
                            // this z.
                            premades.Add(new Premade(gravityPremade.id, new Vector3(furthestGravIndex * 8, 16 + gravityHeightOffset, gravityZPos)));
                            ShiftPlatformPositions(gravityPremade);
                            spawnedDistance += gravityPremade.length + 1;
                            globalHeightDistanceOffset += (gravityPremade.length + 1) * 4;
                            break;
                    }
                }

                globalDistance++;
            }

            // Regular platforms never advance spawnedDistance inside the loop, so it is raised
            // here to the furthest lane; the next call skips steps until globalDistance catches
            // up.
            int furthest = GetFurthestIndex();
            if (spawnedDistance < platformPositions[furthest])
                spawnedDistance = platformPositions[furthest];

            MeshData[][] renderMeshData = new MeshData[platforms.Count][];
            for (int i = 0; i < platforms.Count; i++)
            {
                renderMeshData[i] = MeshGenerator.GeneratePlatformMeshes(platforms[i]);
            }
            MeshData[][] decorPlatformMeshData = new MeshData[decorPlatforms.Count][];
            for (int i = 0; i < decorPlatforms.Count; i++)
            {
                decorPlatformMeshData[i] = MeshGenerator.GeneratePlatformMeshes(decorPlatforms[i]);
            }

            Platform[] resultPlatforms = new Platform[renderMeshData.Length];
            Platform[] newDecorPlatforms = new Platform[decorPlatformMeshData.Length];
            for (int i = 0; i < renderMeshData.Length; i++)
            {
                // Flat placement at y 16; the curve height is applied by BendPlatform from the
                // offsets stored with each platform.
                Vector3 newPos = new Vector3(platforms[i].startLane * 8, 16, platforms[i].startDistance * 4);
                resultPlatforms[i] = new Platform(MeshGenerator.GenerateRenderMesh(renderMeshData[i]), renderMeshData[i], newPos);

                resultPlatforms[i] = MeshGenerator.BendPlatform(resultPlatforms[i], this, platforms[i].globalOffset, platforms[i].heightOffset);
            }

            for (int i = 0; i < decorPlatformMeshData.Length; i++)
            {
                // Example: modifier 0.5 gives 1 − 0.125 = 0.875, lifted by 8.75, and x 6 + 4 = 10,
                // all scaled by 4; the lift peaks at 10 when modifier is 0 and drops to 0 at ±1.
                float modifier = UnityEngine.Random.Range(-1f, 1f);
                float curXModifier = 1f - Mathf.Abs(modifier * modifier * modifier);
                curXModifier *= 10;
                modifier *= 12;
                Vector3 newPos = new Vector3(modifier + 4f, 5f + curXModifier, decorPlatforms[i].startDistance);
                newDecorPlatforms[i] = new Platform(MeshGenerator.GenerateRenderMesh(decorPlatformMeshData[i]), decorPlatformMeshData[i], newPos * 4);

                Vector3 newRotation = new Vector3(UnityEngine.Random.Range(-2f, 2f) * modifier, UnityEngine.Random.Range(-10f, 10f), UnityEngine.Random.Range(-180, 180f));
                newDecorPlatforms[i].rotation = newRotation;
            }

            // Empty walls and decor platform lists leave those fields null rather than empty
            // arrays.
            Packet packet = new Packet(resultPlatforms, instances.ToArray(), premades.ToArray());
            if (walls.Count > 0) packet.walls = walls.ToArray();
            if(newDecorPlatforms.Length > 0) packet.decorPlatforms = newDecorPlatforms;
            return packet;
        }

        /// <summary>
        /// Maps the target to tuning values: at 0 they are 0.5, 1 and 0, at 1 they are 1, 2 and 1,
        /// and hazards saturate at 3 from target 2.
        /// </summary>
        public void SetDifficulty(float target)
        {
            platformDifficulty = Mathf.Clamp01((target / 2f) + 0.5f);
            hazardDifficulty = Mathf.Clamp(target + 1, 1f, 3f);
            premadeDifficulty = Mathf.Clamp01(target);
        }

        /// <summary>
        /// Chooses a premade whose lane offsets fit around the furthest lane and that is allowed in
        /// the current phase. Candidates are weighted by closeness to premadeDifficulty and drawn
        /// by roulette.
        /// </summary>
        private PremadeData GetPremade()
        {
            int furthestIndex = GetFurthestIndex();

            List<PremadeData> list = new List<PremadeData>();

            foreach (var pre in PremadeMetadata.premades)
            {
                // Ids below 100 are never drawn here.
                if (pre.id < 100)
                    continue;
                bool inRange = true;
                for (int i = 0; i < pre.endPoints.Length; i++)
                {
                    // Every endpoint lane must stay within 0 to width − 1; lane 0 rules out any
                    // negative offset.
                    if (furthestIndex + pre.endPoints[i] < 0 || furthestIndex + pre.endPoints[i] > width - 1)
                        inRange = false;
                }
                if (inRange)
                {
                    if ((playerState == PlayerState.Normal && pre.allowInNormal) || (playerState == PlayerState.Gravity && pre.allowInGravity) || (playerState == PlayerState.Teleport && pre.allowInTeleport))
                    {
                        list.Add(pre);
                    }
                }
            }

            // Sorting by difficulty fixes the roulette order, so a given random value always lands
            // on the same candidate.
            list.Sort();
            if (list.Count == 0)
                return new PremadeData(0, 0f, 15, true, true, true);

            float[] probabilities = new float[list.Count];
            float totalProb = 0f;
            const float modifier = 100;
            for (int i = 0; i < list.Count; i++)
            {
                // With difficulties near 0 to 1 the weights stay close to 100, e.g. 99.7 and 99.6
                // at premadeDifficulty 0.5 for difficulties 0.2 and 0.9, so choice is almost
                // uniform.
                float weight = modifier - Mathf.Abs(premadeDifficulty - list[i].difficulty);
                totalProb += weight;
                probabilities[i] = weight;
            }

            // Roulette pick: weights are subtracted until rand goes negative; if it never does,
            // index stays at the last candidate.
            float rand = UnityEngine.Random.Range(0f, totalProb);
            int index = 0;
            for (int i = 0; i < probabilities.Length; i++)
            {
                rand -= probabilities[i];
                index = i;
                if (rand < 0)
                    break;
            }
            return list[index];
        }

        /// <summary>
        /// Proposes this step's platforms from the furthest lane. A turned platform is always first
        /// in the result, followed by side platforms on adjacent lanes; a plain straight one on the
        /// furthest lane is added only when nothing turned.
        /// </summary>
        private PlatformData[] GetPotentialPlatforms()
        {
            int furthest = GetFurthestIndex();

            List<PlatformData> newPlatforms = new List<PlatformData>();

            bool canLeft = furthest > 0;
            bool canRight = furthest < 4;
            bool hasTurned = false;

            // At platformDifficulty 0.5 minLength is 2 and maxLength is 10; at 1 they are 1 and 7.
            int minLength = (int)(minPlatformLength - platformDifficulty * 2);
            int maxLength = (int)(maxPlatformLength / (platformDifficulty + 1));

            // Branching is more likely with difficulty: at 0.5 the chance is 0.5 / 0.8 = 62.5%,
            // and from 0.8 upward it is certain.
            if (UnityEngine.Random.Range(0f, 0.8f) < platformDifficulty)
            {
                if (UnityEngine.Random.Range(0f, 1f) < platformTurnChance)
                {
                    bool left = false;
                    bool right = false;
                    if (canLeft && UnityEngine.Random.Range(0f, 1f) < 0.5f) left = true;
                    if (canRight && UnityEngine.Random.Range(0f, 1f) < 0.5f) right = true;

                    // Integer Range excludes the maximum, so length is 4 to maxLength − 1.
                    PlatformData newPData = new PlatformData(furthest, platformPositions[furthest] + 1, UnityEngine.Random.Range(4, maxLength));
                    newPData.straight = UnityEngine.Random.Range(0f, 1f) < 0.5f;
                    if (left)
                    {
                        newPData.turnsLeft = true;
                        // For the shortest length, 4, Range(2, 2) returns 2.
                        newPData.turnLeftStart = UnityEngine.Random.Range(2, newPData.length - 2);
                        newPData.turnLeftLength = UnityEngine.Random.Range(4, maxLength);
                        canLeft = false;
                    }
                    if (right)
                    {
                        newPData.turnsRight = true;
                        newPData.turnRightStart = UnityEngine.Random.Range(2, newPData.length - 2);
                        newPData.turnRightLength = UnityEngine.Random.Range(4, maxLength);
                        canRight = false;
                        // A non-straight platform is only a stub, so both branches leave from the
                        // same point.
                        if (left && !newPData.straight)
                        {
                            newPData.turnRightStart = newPData.turnLeftStart;
                        }
                    }

                    // A 2-long stub keeps only the branches as the way forward.
                    if (!newPData.straight)
                        newPData.length = 2;

                    // With no side chosen the turned platform is dropped, and canLeft and canRight
                    // stay true for the side platforms below.
                    if (left || right)
                    {
                        newPlatforms.Add(newPData);
                        hasTurned = true;
                    }
                }

                // Side platforms start 0 or 1 unit past the furthest lane end, because Range(0,
                // currJumpDistance − 1) excludes its maximum.
                if (canLeft && furthest > 0)
                {
                    newPlatforms.Add(new PlatformData(furthest - 1, platformPositions[furthest] + UnityEngine.Random.Range(0, currJumpDistance - 1), UnityEngine.Random.Range(minLength + 1, maxLength)));
                }
                if (canRight && furthest < 4)
                {
                    newPlatforms.Add(new PlatformData(furthest + 1, platformPositions[furthest] + UnityEngine.Random.Range(0, currJumpDistance - 1), UnityEngine.Random.Range(minLength + 1, maxLength)));
                }
            }

            if (!hasTurned)
            {
                // The straight fallback starts 0 to 2 units past the lane end, and its length runs
                // from minLength up to maxLength / 2 − 1.
                newPlatforms.Add(new PlatformData(furthest, platformPositions[furthest] + UnityEngine.Random.Range(0, currJumpDistance), UnityEngine.Random.Range(minLength, maxLength / 2)));
            }


            //FIX PLATFORM POSITIONS
            for (int i = hasTurned ? 1 : 0; i < newPlatforms.Count; i++)
            {
                // Each start is clamped to at least one past its own lane's end. Rebuilding with
                // the constructor resets turn fields, and the turned platform at index 0 is
                // skipped because it already starts at its lane end + 1.
                newPlatforms[i] = new PlatformData(newPlatforms[i].startLane, Mathf.Clamp(newPlatforms[i].startDistance, platformPositions[newPlatforms[i].startLane] + 1, int.MaxValue), newPlatforms[i].length);
            }

            return newPlatforms.ToArray();
        }

        /// <summary>
        /// Rolls hazards on platforms past distance 10 and returns them scaled to world units
        /// without curve height.
        /// </summary>
        private Instance[] GetPlatformHazards(PlatformData platform)
        {
            List<Instance> hazards = new List<Instance>();

            float hazardsLeft = hazardDifficulty;
            if (platform.startDistance > 10)
            {
                // The budget starts at hazardDifficulty, 1 to 3, and halves each round: at 2 the
                // first two rolls almost always pass, then 50%, then 25%.
                while (UnityEngine.Random.Range(0f, 1f) < hazardsLeft)
                {
                    // Range(0, 3) yields 0 to 2; a 2 adds nothing but still halves the budget.
                    int randHaz = UnityEngine.Random.Range(0, 3);

                    switch (randHaz)
                    {
                        case 0: //Spinner
                            float spinPercent = UnityEngine.Random.Range(0.2f, 0.8f);
                            // Fractions between 0.4 and 0.6 are moved to 0.21, so spinners stay
                            // out of the middle fifth of the platform.
                            if (spinPercent > 0.4f && spinPercent < 0.6)
                                spinPercent = 0.21f;
                            float spinPos = platform.length * spinPercent;

                            Vector3 spinnerPos = new Vector3(platform.startLane * 2, 5f, platform.startDistance + spinPos);
                            hazards.Add(new Instance(0, spinnerPos * 4f, Quaternion.identity, new Vector3(2f, 2f, 2f)));
                            break;
                        case 1: //Swingy
                            float posMod = platform.length * UnityEngine.Random.Range(0f, 1f);
                            Vector3 swingerPos = new Vector3(platform.startLane * 2, 1f + 7.5f, platform.startDistance + posMod);
                            hazards.Add(new Instance(1, swingerPos * 4f, Quaternion.Euler(270, 0, 0), new Vector3(1f, 1f, 1f)));
                            break;
                    }
                    hazardsLeft /= 2f;
                }
            }

            // Removes any later hazard within 1 unit of an earlier one, keeping the first.
            for (int i = 0; i < hazards.Count; i++)
            {
                for (int j = i + 1; j < hazards.Count; j++)
                {
                    if (Vector3.Distance(hazards[i].position, hazards[j].position) < 1f)
                    {
                        hazards.RemoveAt(j);
                        j--;
                    }
                }
            }

            return hazards.ToArray();
        }

        /// <summary>
        /// Returns column spots in grid units, lane × 2 and distance, for the caller to scale by 4.
        /// </summary>
        private Vector2[] GetColumnsForPlatform(PlatformData platform)
        {
            List<Vector2> walls = new List<Vector2>();
            // Every third unit from 1 on gets a column with a 70% chance; turn branches are
            // sampled from their second unit.
            for (int i = 1; i < platform.length; i += 3)
            {
                if (UnityEngine.Random.Range(0f, 1f) < platformColumnChance)
                    walls.Add(new Vector2(platform.startLane * 2, platform.startDistance + i));
            }
            if (platform.turnsLeft)
            {
                for (int i = 2; i < platform.turnLeftLength; i += 3)
                {
                    if (UnityEngine.Random.Range(0f, 1f) < platformColumnChance)
                        walls.Add(new Vector2((platform.startLane - 1) * 2, platform.startDistance + platform.turnLeftStart + i));
                }
            }
            if (platform.turnsRight)
            {
                for (int i = 2; i < platform.turnRightLength; i += 3)
                {
                    if (UnityEngine.Random.Range(0f, 1f) < platformColumnChance)
                        walls.Add(new Vector2((platform.startLane + 1) * 2, platform.startDistance + platform.turnRightStart + i));
                }
            }

            // Guarantees at least one column, at a random unit along the main platform.
            if (walls.Count == 0)
            {
                walls.Add(new Vector2(platform.startLane * 2, platform.startDistance + UnityEngine.Random.Range(0, platform.length)));
            }

            return walls.ToArray();
        }

        /// <summary>
        /// Proposes wall segments beside kept platforms and drops any that would overlap a swinger
        /// next to its lane.
        /// </summary>
        private WallData[] GetPlatformWalls(PlatformData[] platforms, Instance[] instances)
        {
            List<WallData> data = new List<WallData>();
            // Marks indices already given a wall in this call, so repeated indices produce no
            // second wall.
            bool[] used = new bool[2 * 3];
            for (int i = 0; i < platforms.Length; i++)
            {
                // Walls run along turn branches from their second unit, with length 2 shorter than
                // the branch.
                if (platforms[i].turnsLeft && platforms[i].turnsRight)
                {
                    if (platforms[i].turnLeftLength < 3)
                        continue;
                    if (!used[platforms[i].startLane - 1])
                    {
                        data.Add(new WallData(new Vector3((platforms[i].startLane - 1) * 2 - 1, 4, platforms[i].startDistance + platforms[i].turnLeftStart + 2), platforms[i].turnLeftLength - 2));
                        used[platforms[i].startLane - 1] = true;
                    }

                    // When both branches exist, a left branch shorter than 3 skips the right
                    // branch check too, through the earlier continue.
                    if (platforms[i].turnRightLength < 3)
                        continue;
                    if (!used[platforms[i].startLane + 1])
                    {
                        data.Add(new WallData(new Vector3((platforms[i].startLane + 1) * 2 + 1, 4, platforms[i].startDistance + platforms[i].turnRightStart + 2), platforms[i].turnRightLength - 2));
                        used[platforms[i].startLane + 1] = true;
                    }
                }
                else
                {
                    if (platforms[i].turnsLeft)
                    {
                        if (platforms[i].turnLeftLength < 3)
                            continue;
                        if (!used[platforms[i].startLane - 1])
                        {
                            data.Add(new WallData(new Vector3((platforms[i].startLane - 1) * 2 - 1, 4, platforms[i].startDistance + platforms[i].turnLeftStart + 2), platforms[i].turnLeftLength - 2));
                            used[platforms[i].startLane - 1] = true;
                        }
                    }
                    else if (platforms[i].turnsRight)
                    {
                        if (platforms[i].turnRightLength < 3)
                            continue;
                        if (!used[platforms[i].startLane + 1])
                        {
                            data.Add(new WallData(new Vector3((platforms[i].startLane + 1) * 2 + 1, 4, platforms[i].startDistance + platforms[i].turnRightStart + 2), platforms[i].turnRightLength - 2));
                            used[platforms[i].startLane + 1] = true;
                        }
                    }
                    else
                    {
                        // Straight platforms of length 3 or more get walls on both sides, from
                        // their second unit for length − 2.
                        if (platforms[i].length < 3)
                            continue;
                        if (!used[platforms[i].startLane])
                        {
                            data.Add(new WallData(new Vector3((platforms[i].startLane) * 2 - 1, 4, platforms[i].startDistance + 1), platforms[i].length - 2));
                            used[platforms[i].startLane] = true;
                        }
                        if (!used[platforms[i].startLane + 1])
                        {
                            data.Add(new WallData(new Vector3((platforms[i].startLane) * 2 + 1, 4, platforms[i].startDistance + 1), platforms[i].length - 2));
                            used[platforms[i].startLane + 1] = true;
                        }
                    }
                }
            }

            // Positions become world units here while length stays in grid units, which the z test
            // below multiplies back by 4.
            for (int i = 0; i < data.Count; i++)
            {
                data[i] = new WallData(data[i].position * 4, data[i].length);
            }

            for (int i = 0; i < instances.Length; i++)
            {
                if (instances[i].id != 1)
                    continue;
                for (int j = 0; j < data.Count; j++)
                {
                    // Swinger x is lane × 8 and side walls sit at lane × 8 ± 4, so only walls
                    // directly beside the swinger's lane are considered.
                    if (data[j].position.x != instances[i].position.x + 4 && data[j].position.x != instances[i].position.x - 4)
                        continue;
                    if (data[j].position.z < instances[i].position.z && data[j].position.z + (data[j].length * 4) > instances[i].position.z)
                    {
                        data.RemoveAt(j);
                        j--;
                    }
                }
            }

            return data.ToArray();
        }

        /// <summary>
        /// Scatters decorations around each wall and returns them as instances with ids 101 to 106.
        /// </summary>
        private Instance[] GetWallDecorations(WallData[] walls)
        {
            List<Instance> instances = new List<Instance>();
            List<DecorData> potentials = new List<DecorData>();

            for (int i = 0; i < walls.Length; i++)
            {
                // Candidate spots are both wall ends and every 4 units down each side, facing
                // outward by rotation.
                potentials.Add(new DecorData(walls[i].position + new Vector3(0f, 4f, 0f), new Vector3(0f, 0f, 0f)));
                potentials.Add(new DecorData(walls[i].position + new Vector3(0f, 4f, walls[i].length * 4), new Vector3(0f, 180f, 0f)));

                // Example: a length-3 wall yields 2 end spots plus 3 per side, 8 spots, and about
                // 4 decorations at the 50% chance.
                for (int j = 0; j < walls[i].length; j++)
                {
                    potentials.Add(new DecorData(walls[i].position + new Vector3(-2, 4, j * 4 + 2), new Vector3(0f, 90f, 0f)));
                }
                for (int j = 0; j < walls[i].length; j++)
                {
                    potentials.Add(new DecorData(walls[i].position + new Vector3(2, 4, j * 4 + 2), new Vector3(0f, 270f, 0f)));
                }
            }

            for (int i = 0; i < potentials.Count; i++)
            {
                if (UnityEngine.Random.Range(0f, 1f) < wallDecorChance)
                {
                    // The per-type offset from decorOffsets shifts the position, and its rotation
                    // is added before Euler conversion.
                    int randomWall = UnityEngine.Random.Range(0, 6);
                    instances.Add(new Instance(randomWall + 101, potentials[i].position + decorOffsets[randomWall].position, Quaternion.Euler(potentials[i].rotation + decorOffsets[randomWall].rotation), new Vector3(2, 2, 2)));
                }
            }

            return instances.ToArray();
        }

        /// <summary>
        /// Ties go to the lowest lane index, because only a strictly greater value replaces the
        /// current pick.
        /// </summary>
        private int GetFurthestIndex()
        {
            int furthestIndex = 0;
            for (int i = 0; i < platformPositions.Length; i++)
            {
                if (platformPositions[i] > platformPositions[furthestIndex]) furthestIndex = i;
            }
            return furthestIndex;
        }

        internal float GetHeightOffset(float distance)
        {
            return GetHeightOffset(distance, globalHeightDistanceOffset);
        }

        /// <summary>
        /// Returns a height in −8 to 8 from the noise points, interpolating over segments of 100
        /// distance units after subtracting offset.
        /// </summary>
        internal float GetHeightOffset(float distance, float offset)
        {
            distance -= offset;
            float newDist = distance / 100f;
            // Example: distance 250 with offset 0 gives segment 2, ratio 0.5, and a smoothed value
            // halfway between points 2 and 3.
            float ratio = newDist - (int)newDist;
            int point0 = (int)(newDist);
            int point1 = (int)(newDist + 1);
            // Segment indices wrap modulo 31 and Abs folds negative ones, keeping indices within 0
            // to 30.
            point0 = Mathf.Abs(point0) % 31;
            point1 = Mathf.Abs(point1) % 31;
            newDist = Mathf.SmoothStep(perlinNoisePoints[point0], perlinNoisePoints[point1], ratio);
            // Values in 0 to 1 are centered and scaled, so 0.35 becomes −2.4.
            return (newDist - 0.5f)*16f;
        }

        /// <summary>
        /// Moves lane ends past a placed platform. Each value is overwritten rather than maximized.
        /// </summary>
        private void ShiftPlatformPositions(PlatformData lastPlatform)
        {
            if (lastPlatform.turnsLeft)
            {
                // Example: start 20, left branch start 3 and length 5 sets the left lane to 20 + 3
                // + 5 + 1 = 29.
                platformPositions[lastPlatform.startLane - 1] = lastPlatform.startDistance + lastPlatform.turnLeftStart + lastPlatform.turnLeftLength + 1;
            }
            if (lastPlatform.turnsRight)
            {
                platformPositions[lastPlatform.startLane + 1] = lastPlatform.startDistance + lastPlatform.turnRightStart + lastPlatform.turnRightLength + 1;
            }
            if (lastPlatform.straight)
            {
                platformPositions[lastPlatform.startLane] = lastPlatform.startDistance + lastPlatform.length;
            }
            else
            {
                // A stub platform ends 2 past the later of its branch starts.
                int highestBranch = lastPlatform.turnLeftStart > lastPlatform.turnRightStart ? lastPlatform.turnLeftStart : lastPlatform.turnRightStart;
                platformPositions[lastPlatform.startLane] = lastPlatform.startDistance + highestBranch + 2;
            }
        }

        /// <summary>
        /// Uses the current furthest lane, which is the premade's lane only when called right after
        /// placing it, as Get does.
        /// </summary>
        private void ShiftPlatformPositions(PremadeData premade)
        {
            int furthestIndex = GetFurthestIndex();
            for (int i = 0; i < premade.endPoints.Length; i++)
            {
                // Each listed lane advances by length + 1; a duplicate offset advances its lane
                // twice.
                platformPositions[furthestIndex + premade.endPoints[i]] += premade.length + 1;
            }
        }
    }
}
