/*
 * Builds procedural geometry as Algorithm.MeshData: box-shaped platform pieces one unit wide and
 * one unit tall running along +z, optional left and right branch pieces, and tall wall slabs with
 * a stepped rim on top. GeneratePlatformMeshes returns the separate collision pieces. It calls
 * either the straight or the sloped side helper for the branch pieces and appends the main piece
 * last. GenerateRenderMesh merges an array of such pieces into one welded, bevelled, flat-shaded
 * mesh with three submeshes and UVs. BendPlatform reads both plat.collisionMeshes and
 * plat.renderMesh and shifts their vertices vertically along a height curve from Algorithm, so
 * both need to be set before it runs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ProcGen
{
	/// <summary>
	/// Stateless set of static builders. Every method creates new arrays except BendPlatform, which
	/// writes into the vertex arrays of the platform it is given.
	/// </summary>
	internal class MeshGenerator
	{
		/// <summary>
		/// Builds the main piece in local units: x from -0.5 to 0.5, y from 0 to 1, z from 0
		/// forward. The flags straight, turnsLeft and turnsRight choose which vertices and faces
		/// are appended after the start face, leaving openings in the main piece where branch
		/// pieces attach. The result lists the branch pieces first and the main piece last.
		/// </summary>
		internal static Algorithm.MeshData[] GeneratePlatformMeshes(Algorithm.PlatformData platform)
		{
			List<Algorithm.MeshData> meshes = new List<Algorithm.MeshData>();

			Algorithm.MeshData mesh = new Algorithm.MeshData();
			
			List<Vector3> vertices = new List<Vector3>();
			List<int> triangles = new List<int>();

			// Start face at z = 0 as one quad of two triangles. Every branch below refers to
			// indices 0-3, so this block has to stay first.
			vertices.AddRange(new Vector3[] { new Vector3(-0.5f, 0f, 0), new Vector3(0.5f, 0f, 0), new Vector3(0.5f, 1f, 0), new Vector3(-0.5f, 1f, 0) });
			triangles.AddRange(new int[] { 0, 2, 1, 0, 3, 2 });
			
			// A straight piece gets an end face at z = length (vertices 4-7) and a floor joining
			// 0,1 to 5,4 over the whole length.
			if (platform.straight) {
				vertices.AddRange(new Vector3[] { new Vector3(-0.5f, 0f, platform.length), new Vector3(0.5f, 0f, platform.length), new Vector3(0.5f, 1f, platform.length), new Vector3(-0.5f, 1f, platform.length) });
				triangles.AddRange(new int[] { 5, 6, 7, 5, 7, 4, 0, 1, 5, 0, 5, 4 });
				
				// Vertices 8-11 sit at the turn starts and 12-15 two units further on. Each side
				// wall is built in two parts, before and after that span, which leaves a two-unit
				// opening on each side, and the top is stitched across the same points. Turn
				// starts are used as given; nothing here clamps them to the piece length.
				if (platform.turnsLeft && platform.turnsRight) {
					vertices.AddRange(new Vector3[] { new Vector3(-0.5f, 0f, platform.turnLeftStart), new Vector3(0.5f, 0f, platform.turnRightStart), new Vector3(0.5f, 1f, platform.turnRightStart), new Vector3(-0.5f, 1f, platform.turnLeftStart),
													new Vector3(-0.5f, 0f, platform.turnLeftStart + 2), new Vector3(0.5f, 0f, platform.turnRightStart + 2), new Vector3(0.5f, 1f, platform.turnRightStart + 2), new Vector3(-0.5f, 1f, platform.turnLeftStart + 2) });
					triangles.AddRange(new int[] { 1, 2, 10, 1, 10, 9, 0, 8, 3, 3, 8, 11, 13, 14, 6, 13, 6, 5, 12, 7, 15, 12, 4, 7, 11, 10, 3, 3, 10, 2, 11, 15, 10, 10, 15, 14, 15, 7, 6, 15, 6, 14 });
				}
				else if (platform.turnsLeft) {
					vertices.AddRange(new Vector3[] { new Vector3(-0.5f, 0f, platform.turnLeftStart), new Vector3(-0.5f, 1f, platform.turnLeftStart), new Vector3(-0.5f, 0f, platform.turnLeftStart + 2), new Vector3(-0.5f, 1f, platform.turnLeftStart + 2),
													new Vector3(0.5f, 1f, platform.turnLeftStart), new Vector3(0.5f, 1f, platform.turnLeftStart + 2), new Vector3(0.5f, 0f, platform.turnLeftStart), new Vector3(0.5f, 0f, platform.turnLeftStart + 2) });
					triangles.AddRange(new int[] { 0, 8, 3, 3, 8, 9, 10, 4, 11, 11, 4, 7, 2, 12, 14, 2, 14, 1, 12, 13, 14, 14, 13, 15, 15, 13, 6, 15, 6, 5, 3, 9, 12, 3, 12, 2, 9, 11, 12, 12, 11, 13, 11, 7, 6, 11, 6, 13 });
				}
				else if (platform.turnsRight) {
					vertices.AddRange(new Vector3[] { new Vector3(0.5f, 0f, platform.turnRightStart), new Vector3(0.5f, 1f, platform.turnRightStart), new Vector3(0.5f, 0f, platform.turnRightStart + 2), new Vector3(0.5f, 1f, platform.turnRightStart + 2),
													new Vector3(-0.5f, 1f, platform.turnRightStart), new Vector3(-0.5f, 1f, platform.turnRightStart + 2), new Vector3(-0.5f, 0f, platform.turnRightStart), new Vector3(-0.5f, 0f, platform.turnRightStart + 2) });
					triangles.AddRange(new int[] { 1, 2, 9, 1, 9, 8, 10, 11, 6, 10, 6, 5, 14, 12, 3, 14, 3, 0, 15, 13, 12, 15, 12, 14, 4, 7, 13, 4, 13, 15, 3, 12, 2, 2, 12, 9, 12, 13, 9, 9, 13, 11, 13, 7, 11, 11, 7, 6 });
				}
				else {
					triangles.AddRange(new int[] { 1, 2, 6, 1, 6, 5, 3, 0, 4, 3, 4, 7, 2, 3, 6, 3, 7, 6 });
				}

				meshes.AddRange(GenerateStraightSideMeshes(platform));
			}
			else {
				// Both turns: vertices 8 and 9 lie on the centre line x = 0, one unit past
				// turnLeftStart. The far end therefore narrows to a point between two open
				// diagonal faces, one for each branch.
				if (platform.turnsLeft && platform.turnsRight) {
					vertices.AddRange(new Vector3[] { new Vector3(-0.5f, 0f, platform.turnLeftStart), new Vector3(0.5f, 0f, platform.turnRightStart), new Vector3(0.5f, 1f, platform.turnRightStart), new Vector3(-0.5f, 1f, platform.turnLeftStart),
													new Vector3(0f, 0f, platform.turnLeftStart + 1), new Vector3(0f, 1f, platform.turnLeftStart + 1) });
					triangles.AddRange(new int[] { 1, 2, 6, 1, 6, 5, 4, 7, 3, 4, 3, 0, 4, 7, 3, 4, 3, 0, 1, 4, 0, 1, 5, 4, 3, 7, 6, 3, 6, 2, 7, 9, 6, 4, 5, 8 });
				}
				else if (platform.turnsLeft) {
					// Left turn: the diagonal runs from the left edge at turnLeftStart to the
					// right edge one unit further.
					vertices.AddRange(new Vector3[] { new Vector3(-0.5f, 0f, platform.turnLeftStart), new Vector3(0.5f, 0f, platform.turnLeftStart + 1), new Vector3(0.5f, 1f, platform.turnLeftStart + 1), new Vector3(-0.5f, 1f, platform.turnLeftStart) });
					triangles.AddRange(new int[] { 3, 7, 2, 2, 7, 6, 1, 4, 0, 1, 5, 4, 1, 2, 6, 1, 6, 5, 0, 4, 7, 0, 7, 3 });
				}
				else {
					vertices.AddRange(new Vector3[] { new Vector3(-0.5f, 0f, platform.turnRightStart + 1), new Vector3(0.5f, 0f, platform.turnRightStart), new Vector3(0.5f, 1f, platform.turnRightStart), new Vector3(-0.5f, 1f, platform.turnRightStart + 1) });
					triangles.AddRange(new int[] { 3, 7, 2, 2, 7, 6, 1, 4, 0, 1, 5, 4, 1, 2, 6, 1, 6, 5, 0, 4, 7, 0, 7, 3 });
				}

				// The sloped helper's connectors start exactly on the diagonal vertices added
				// above, so the pieces meet without a gap.
				meshes.AddRange(GenerateSlopedSideMeshes(platform));
			}

			// Added after all branch pieces, so the main piece is always the last element of the
			// result.
			mesh.vertices = vertices.ToArray();
			mesh.triangles = triangles.ToArray();
			meshes.Add(mesh);

			return meshes.ToArray();
		}

		/// <summary>
		/// For each side that turns, returns two pieces. The first is a connector from the two-unit
		/// wall opening to a 45-degree face. The second is the branch itself, one unit wide (x -2.5
		/// to -1.5 on the left, 1.5 to 2.5 on the right) and running along +z parallel to the main
		/// piece. Left pieces come before right pieces.
		/// </summary>
		private static Algorithm.MeshData[] GenerateStraightSideMeshes(Algorithm.PlatformData platform)
		{
			List<Algorithm.MeshData> meshes = new List<Algorithm.MeshData>();

			if (platform.turnsLeft) {
				Algorithm.MeshData mesh = new Algorithm.MeshData();
				// Connector: vertices 0-3 match the opening in the main piece's left wall, and 4-7
				// form the slanted face from (-2.5, start + 2) to (-1.5, start + 3), one unit
				// across in x and one in z.
				Vector3[] vertices = new Vector3[] { new Vector3(-0.5f, 0f, platform.turnLeftStart), new Vector3(-0.5f, 0f, platform.turnLeftStart + 2), new Vector3(-0.5f, 1f, platform.turnLeftStart + 2), new Vector3(-0.5f, 1f, platform.turnLeftStart),
														new Vector3(-2.5f, 0f, platform.turnLeftStart + 2), new Vector3(-1.5f, 0f, platform.turnLeftStart + 3), new Vector3(-1.5f, 1f, platform.turnLeftStart + 3), new Vector3(-2.5f, 1f, platform.turnLeftStart + 2) };
				int[] triangles = new int[] { 4, 7, 3, 4, 3, 0, 1, 2, 6, 1, 6, 5, 3, 6, 2, 3, 7, 6, 0, 1, 5, 0, 5, 4 };
				
				mesh.vertices = vertices;
				mesh.triangles = triangles;
				meshes.Add(mesh);

				Algorithm.MeshData mesh2 = new Algorithm.MeshData();
				// The branch starts on the connector's slanted face and ends at turnLeftStart +
				// turnLeftLength + 1, where an end face closes it. Example: start 4 and length 6
				// give a branch from z 6 (outer edge) and 7 (inner edge) to z 11.
				Vector3[] vertices2 = new Vector3[] { new Vector3(-2.5f, 0f, platform.turnLeftStart + 2), new Vector3(-1.5f, 0f, platform.turnLeftStart + 3), new Vector3(-1.5f, 1f, platform.turnLeftStart + 3), new Vector3(-2.5f, 1f, platform.turnLeftStart + 2),
														new Vector3(-2.5f, 0f, platform.turnLeftStart + platform.turnLeftLength + 1), new Vector3(-1.5f, 0f, platform.turnLeftStart + platform.turnLeftLength + 1), new Vector3(-1.5f, 1f, platform.turnLeftStart + platform.turnLeftLength + 1), new Vector3(-2.5f, 1f, platform.turnLeftStart + platform.turnLeftLength + 1) };
				int[] triangles2 = new int[] { 1, 2, 6, 1, 6, 5, 0, 4, 3, 3, 4, 7, 2, 3, 6, 3, 7, 6, 0, 1, 4, 1, 5, 4, 5, 6, 7, 5, 7, 4 };

				mesh2.vertices = vertices2;
				mesh2.triangles = triangles2;
				meshes.Add(mesh2);
			}

			if (platform.turnsRight) {
				// Mirror of the left case across x = 0. Each triangle lists its indices in swapped
				// order, so faces keep the same facing after mirroring.
				Algorithm.MeshData mesh = new Algorithm.MeshData();
				Vector3[] vertices = new Vector3[] { new Vector3(0.5f, 0f, platform.turnRightStart), new Vector3(0.5f, 0f, platform.turnRightStart + 2), new Vector3(0.5f, 1f, platform.turnRightStart + 2), new Vector3(0.5f, 1f, platform.turnRightStart),
														new Vector3(2.5f, 0f, platform.turnRightStart + 2), new Vector3(1.5f, 0f, platform.turnRightStart + 3), new Vector3(1.5f, 1f, platform.turnRightStart + 3), new Vector3(2.5f, 1f, platform.turnRightStart + 2) };
				int[] triangles = new int[] { 4, 3, 7, 4, 0, 3, 1, 6, 2, 1, 5, 6, 3, 2, 6, 3, 6, 7, 0, 5, 1, 0, 4, 5 };

				mesh.vertices = vertices;
				mesh.triangles = triangles;
				meshes.Add(mesh);

				Algorithm.MeshData mesh2 = new Algorithm.MeshData();
				Vector3[] vertices2 = new Vector3[] { new Vector3(2.5f, 0f, platform.turnRightStart + 2), new Vector3(1.5f, 0f, platform.turnRightStart + 3), new Vector3(1.5f, 1f, platform.turnRightStart + 3), new Vector3(2.5f, 1f, platform.turnRightStart + 2),
														new Vector3(2.5f, 0f, platform.turnRightStart + platform.turnRightLength + 1), new Vector3(1.5f, 0f, platform.turnRightStart + platform.turnRightLength + 1), new Vector3(1.5f, 1f, platform.turnRightStart + platform.turnRightLength + 1), new Vector3(2.5f, 1f, platform.turnRightStart + platform.turnRightLength + 1) };
				int[] triangles2 = new int[] { 1, 6, 2, 1, 5, 6, 0, 3, 4, 3, 7, 4, 2, 6, 3, 3, 6, 7, 0, 4, 1, 1, 4, 5, 5, 7, 6, 5, 4, 7 };
				
				mesh2.vertices = vertices2;
				mesh2.triangles = triangles2;
				meshes.Add(mesh2);
			}

			return meshes.ToArray();
		}

		/// <summary>
		/// Builds the same branch as the straight helper for each turning side, but adds the branch
		/// first and the connector second. The connector starts at the main piece's open diagonal
		/// end instead of an opening in a side wall.
		/// </summary>
		private static Algorithm.MeshData[] GenerateSlopedSideMeshes(Algorithm.PlatformData platform)
		{
			List<Algorithm.MeshData> meshes = new List<Algorithm.MeshData>();

			if (platform.turnsLeft) {
				Algorithm.MeshData mesh = new Algorithm.MeshData();
				Vector3[] vertices = new Vector3[] { new Vector3(-2.5f, 0f, platform.turnLeftStart + 2), new Vector3(-1.5f, 0f, platform.turnLeftStart + 3), new Vector3(-1.5f, 1f, platform.turnLeftStart + 3), new Vector3(-2.5f, 1f, platform.turnLeftStart + 2),
														new Vector3(-2.5f, 0f, platform.turnLeftStart + platform.turnLeftLength + 1), new Vector3(-1.5f, 0f, platform.turnLeftStart + platform.turnLeftLength + 1), new Vector3(-1.5f, 1f, platform.turnLeftStart + platform.turnLeftLength + 1), new Vector3(-2.5f, 1f, platform.turnLeftStart + platform.turnLeftLength + 1) };
				int[] triangles = new int[] { 1, 2, 6, 1, 6, 5, 0, 4, 3, 3, 4, 7, 2, 3, 6, 3, 7, 6, 0, 1, 4, 1, 5, 4, 5, 6, 7, 5, 7, 4 };

				mesh.vertices = vertices;
				mesh.triangles = triangles;
				meshes.Add(mesh);

				Algorithm.MeshData mesh2 = new Algorithm.MeshData();
				// The connector's inner corner is at x = 0 when both sides turn, matching the
				// centre vertices 8 and 9 of the main piece. Otherwise it is at x = 0.5, the far
				// end of the single diagonal.
				Vector3[] vertices2 = new Vector3[] { new Vector3(-0.5f, 0f, platform.turnLeftStart), new Vector3(platform.turnsRight ? 0f : 0.5f, 0f, platform.turnLeftStart + 1), new Vector3(platform.turnsRight ? 0f : 0.5f, 1f, platform.turnLeftStart + 1), new Vector3(-0.5f, 1f, platform.turnLeftStart),
														new Vector3(-2.5f, 0f, platform.turnLeftStart + 2), new Vector3(-1.5f, 0f, platform.turnLeftStart + 3), new Vector3(-1.5f, 1f, platform.turnLeftStart + 3), new Vector3(-2.5f, 1f, platform.turnLeftStart + 2) };
				int[] triangles2 = new int[] { 1, 2, 6, 1, 6, 5, 0, 4, 3, 3, 4, 7, 2, 3, 6, 3, 7, 6, 0, 1, 4, 1, 5, 4 };
				
				mesh2.vertices = vertices2;
				mesh2.triangles = triangles2;
				meshes.Add(mesh2);
			}

			if (platform.turnsRight) {
				Algorithm.MeshData mesh = new Algorithm.MeshData();
				Vector3[] vertices = new Vector3[] { new Vector3(2.5f, 0f, platform.turnRightStart + 2), new Vector3(1.5f, 0f, platform.turnRightStart + 3), new Vector3(1.5f, 1f, platform.turnRightStart + 3), new Vector3(2.5f, 1f, platform.turnRightStart + 2),
														new Vector3(2.5f, 0f, platform.turnRightStart + platform.turnRightLength + 1), new Vector3(1.5f, 0f, platform.turnRightStart + platform.turnRightLength + 1), new Vector3(1.5f, 1f, platform.turnRightStart + platform.turnRightLength + 1), new Vector3(2.5f, 1f, platform.turnRightStart + platform.turnRightLength + 1) };
				int[] triangles = new int[] { 1, 6, 2, 1, 5, 6, 0, 3, 4, 3, 7, 4, 2, 6, 3, 3, 6, 7, 0, 4, 1, 1, 4, 5, 5, 7, 6, 5, 4, 7 };
				
				mesh.vertices = vertices;
				mesh.triangles = triangles;
				meshes.Add(mesh);

				Algorithm.MeshData mesh2 = new Algorithm.MeshData();
				// Mirror of the left connector. Its inner corner is at x = 0 when both sides turn
				// and at -0.5 otherwise.
				Vector3[] vertices2 = new Vector3[] { new Vector3(0.5f, 0f, platform.turnRightStart), new Vector3(platform.turnsLeft ? 0f : -0.5f, 0f, platform.turnRightStart + 1), new Vector3(platform.turnsLeft ? 0f : -0.5f, 1f, platform.turnRightStart + 1), new Vector3(0.5f, 1f, platform.turnRightStart),
														new Vector3(2.5f, 0f, platform.turnRightStart + 2), new Vector3(1.5f, 0f, platform.turnRightStart + 3), new Vector3(1.5f, 1f, platform.turnRightStart + 3), new Vector3(2.5f, 1f, platform.turnRightStart + 2) };
				int[] triangles2 = new int[] { 1, 6, 2, 1, 5, 6, 0, 3, 4, 3, 7, 4, 2, 6, 3, 3, 6, 7, 0, 4, 1, 1, 4, 5 };
				
				mesh2.vertices = vertices2;
				mesh2.triangles = triangles2;
				meshes.Add(mesh2);
			}

			return meshes.ToArray();
		}

		/// <summary>
		/// Turns separate pieces into one render mesh in stages: concatenate, weld, inset the top
		/// with a bevel band, sort triangles into three groups by height, then unshare vertices so
		/// each triangle gets its own normals and UVs. Heights are judged against the unit-tall
		/// platform: y below 0.5 counts as floor level and above 0.5 as top level. The input arrays
		/// are read but not changed.
		/// </summary>
		internal static Algorithm.MeshData GenerateRenderMesh(Algorithm.MeshData[] meshes)
		{
			// This first pass only sizes the combined arrays.
			int vertCount = 0;
			int triCount = 0;
			for (int i = 0; i < meshes.Length; i++) {
				vertCount += meshes[i].vertices.Length;
				triCount += meshes[i].triangles.Length;
			}

			Vector3[] vertices = new Vector3[vertCount];
			int[] triangles = new int[triCount];

			int vert = 0;
			int tri = 0;
			for (int i = 0; i < meshes.Length; i++) {
				for (int j = 0; j < meshes[i].vertices.Length; j++) {
					vertices[j + vert] = meshes[i].vertices[j];
				}
				for (int j = 0; j < meshes[i].triangles.Length; j++) {
					// Indices are offset by the number of vertices already copied. Example: if the
					// first piece has 8 vertices, the second piece's index 0 becomes 8.
					triangles[j + tri] = meshes[i].triangles[j] + vert;
				}
				
				vert += meshes[i].vertices.Length;
				tri += meshes[i].triangles.Length;
			}

			// Welds vertices closer than 0.1 into one. The neighbour search below matches
			// triangles by index, so without welding the triangles of different pieces around a
			// shared corner would not count as neighbours. Each match rescans the whole triangle
			// array, so the cost grows quickly with size.
			List<Vector3> verts = new List<Vector3>();

			for (int i = 0; i < vertices.Length; i++) {
				bool duplicate = false;
				for (int j = 0; j < verts.Count; j++) {
					if (Vector3.Distance(vertices[i], verts[j]) < 0.1f) {
						duplicate = true;
						// A rewritten index never exceeds i, because verts holds at most i entries
						// before vertex i is handled. Later iterations look for larger indices, so
						// they cannot pick it up again.
						for (int k = 0; k < triangles.Length; k++) {
							if (triangles[k] == i) {
								triangles[k] = j;
							}
						}
						break;
					}
				}
				if (!duplicate) {
					verts.Add(vertices[i]);
					for (int k = 0; k < triangles.Length; k++) {
						if (triangles[k] == i) {
							triangles[k] = verts.Count - 1;
						}
					}
				}
			}

			// Face normals are computed only for wall triangles. Triangles lying wholly at top
			// level or wholly at floor level keep a zero entry. Entry i / 3 belongs to the
			// triangle starting at index i.
			Vector3[] triangleNormals = new Vector3[triangles.Length];

			for (int i = 0; i < triangles.Length; i += 3) {
				if (verts[triangles[i]].y > 0.5f && verts[triangles[i + 1]].y > 0.5f && verts[triangles[i + 2]].y > 0.5f) {
					continue;
				}
				if (verts[triangles[i]].y < 0.5f && verts[triangles[i + 1]].y < 0.5f && verts[triangles[i + 2]].y < 0.5f) {
					continue;
				}

				Vector3 e1 = verts[triangles[i + 1]] - verts[triangles[i]];
				Vector3 e2 = verts[triangles[i + 2]] - verts[triangles[i]];

				// Component form of the cross product e1 × e2, left unnormalized, so its length
				// grows with triangle area.
				Vector3 normal = (new Vector3(e1.y * e2.z - e1.z * e2.y, e1.z * e2.x - e1.x * e2.z, e1.x * e2.y - e1.y * e2.x));

				triangleNormals[i / 3] = normal;
			}

			// For each top-level vertex, computes a new position moved horizontally against the
			// adjoining wall-face normals and lowered by 0.05. Floor-level entries stay at zero.
			Vector3[] vertexNormal = new Vector3[verts.Count];

			for (int i = 0; i < verts.Count; i++) {
				if (verts[i].y < 0.5f) {
					continue;
				}

				List<Vector3> neighbourTriangle = new List<Vector3>();

				for (int j = 0; j < triangles.Length; j += 3) {
					if (triangles[j] == i || triangles[j + 1] == i || triangles[j + 2] == i) {
						neighbourTriangle.Add(triangleNormals[j / 3]);
					}
				}

				// Drops normals exactly equal to an earlier one, such as the two halves of a
				// rectangular wall quad, which have the same area and direction. The zero entries
				// of flat top triangles also collapse to one and add nothing.
				for (int j = 0; j < neighbourTriangle.Count; j++) {
					for (int k = j + 1; k < neighbourTriangle.Count; k++) {
						if (neighbourTriangle[j] == neighbourTriangle[k]) {
							neighbourTriangle.RemoveAt(k);
							k--;
						}
					}
				}

				Vector3 average = Vector3.zero;
				for (int j = 0; j < neighbourTriangle.Count; j++) {
					average += neighbourTriangle[j].normalized;
				}
				// Only the horizontal direction is kept. Dividing by |x| lengthens the shift for
				// walls not facing along x, capped at 2. Examples: (1,0,0) shifts 0.05;
				// (0.707,0,0.707) shifts 1.414 × 0.05 ≈ 0.071; a normal along z gives 1/0 =
				// infinity, clamped to 2, so 0.1. With no wall neighbours the sum is zero,
				// normalizing keeps it zero, and only the 0.05 drop applies.
				average.y = 0;
				average.Normalize();
				average *= Mathf.Clamp(1f / Mathf.Abs(average.x), 0f, 2f);
				average *= -0.05f;

				vertexNormal[i] = verts[i] + average;
				vertexNormal[i].y -= 0.05f;
			}

			// Appends each moved position as a new vertex and maps the original index to its copy.
			// Entries for floor vertices stay 0 and are never read below.
			int[] vertexTranslate = new int[verts.Count];

			for (int i = 0; i < vertexTranslate.Length; i++) {
				if (verts[i].y < 0.5f) {
					continue;
				}
				verts.Add(vertexNormal[i]);
				vertexTranslate[i] = verts.Count - 1;
			}

			// Rebuilds the index list. A triangle with all vertices at top level is moved onto the
			// copies. A wall triangle with exactly two top-level vertices first gets a band of two
			// triangles between that top edge and its copy. Each triangle itself is then appended.
			// Triangles with one or no top-level vertex pass through unchanged.
			List<int> surfaceTriangles = new List<int>();

			for (int i = 0; i < triangles.Length; i += 3) {
				if (verts[triangles[i]].y > 0.5f && verts[triangles[i + 1]].y > 0.5f && verts[triangles[i + 2]].y > 0.5f) {
					triangles[i] = vertexTranslate[triangles[i]];
					triangles[i + 1] = vertexTranslate[triangles[i + 1]];
					triangles[i + 2] = vertexTranslate[triangles[i + 2]];
				}
				else if (verts[triangles[i]].y > 0.5f && verts[triangles[i + 1]].y > 0.5f && verts[triangles[i + 2]].y < 0.5f) {
					surfaceTriangles.Add(triangles[i]);
					surfaceTriangles.Add(vertexTranslate[triangles[i]]);
					surfaceTriangles.Add(vertexTranslate[triangles[i + 1]]);

					surfaceTriangles.Add(triangles[i]);
					surfaceTriangles.Add(vertexTranslate[triangles[i + 1]]);
					surfaceTriangles.Add(triangles[i + 1]);
				}
				else if (verts[triangles[i]].y > 0.5f && verts[triangles[i + 1]].y < 0.5f && verts[triangles[i + 2]].y > 0.5f) {
					surfaceTriangles.Add(triangles[i]);
					surfaceTriangles.Add(vertexTranslate[triangles[i + 2]]);
					surfaceTriangles.Add(vertexTranslate[triangles[i]]);

					surfaceTriangles.Add(triangles[i]);
					surfaceTriangles.Add(triangles[i + 2]);
					surfaceTriangles.Add(vertexTranslate[triangles[i + 2]]);
				}
				else if (verts[triangles[i]].y < 0.5f && verts[triangles[i + 1]].y > 0.5f && verts[triangles[i + 2]].y > 0.5f) {
					surfaceTriangles.Add(triangles[i + 1]);
					surfaceTriangles.Add(vertexTranslate[triangles[i + 1]]);
					surfaceTriangles.Add(vertexTranslate[triangles[i + 2]]);

					surfaceTriangles.Add(triangles[i + 1]);
					surfaceTriangles.Add(vertexTranslate[triangles[i + 2]]);
					surfaceTriangles.Add(triangles[i + 2]);
				}

				surfaceTriangles.Add(triangles[i]);
				surfaceTriangles.Add(triangles[i + 1]);
				surfaceTriangles.Add(triangles[i + 2]);
			}

			// Sorts by height. "top" takes triangles with all y below 0.995, which covers the
			// floor (y 0) and the moved top (y 0.95). "bottom" takes the remaining triangles with
			// all y above 0.5, which are the bevel bands between 0.95 and 1. Everything else is a
			// wall.
			List<Vector3> topVertices = new List<Vector3>();
			List<Vector3> bottomVertices = new List<Vector3>();
			List<Vector3> sideVertices = new List<Vector3>();

			List<int> topTriangles = new List<int>();
			List<int> bottomTriangles = new List<int>();
			List<int> sideTriangles = new List<int>();

			for (int i = 0; i < surfaceTriangles.Count; i += 3) {
				if (verts[surfaceTriangles[i]].y < 0.995f && verts[surfaceTriangles[i + 1]].y < 0.995f && verts[surfaceTriangles[i + 2]].y < 0.995f) {
					// Each triangle gets three new vertices of its own. Shared corners are
					// duplicated so each face can carry its own normal and UVs.
					topVertices.Add(verts[surfaceTriangles[i]]);
					topTriangles.Add(topVertices.Count - 1);
					topVertices.Add(verts[surfaceTriangles[i + 1]]);
					topTriangles.Add(topVertices.Count - 1);
					topVertices.Add(verts[surfaceTriangles[i + 2]]);
					topTriangles.Add(topVertices.Count - 1);
					continue;
				}
				if (verts[surfaceTriangles[i]].y > 0.5f && verts[surfaceTriangles[i + 1]].y > 0.5f && verts[surfaceTriangles[i + 2]].y > 0.5f) {
					bottomVertices.Add(verts[surfaceTriangles[i]]);
					bottomTriangles.Add(bottomVertices.Count - 1);
					bottomVertices.Add(verts[surfaceTriangles[i + 1]]);
					bottomTriangles.Add(bottomVertices.Count - 1);
					bottomVertices.Add(verts[surfaceTriangles[i + 2]]);
					bottomTriangles.Add(bottomVertices.Count - 1);
					continue;
				}

				sideVertices.Add(verts[surfaceTriangles[i]]);
				sideTriangles.Add(sideVertices.Count - 1);
				sideVertices.Add(verts[surfaceTriangles[i + 1]]);
				sideTriangles.Add(sideVertices.Count - 1);
				sideVertices.Add(verts[surfaceTriangles[i + 2]]);
				sideTriangles.Add(sideVertices.Count - 1);
			}

			// The vertex order is top group, bottom group, side group, so bottom and side indices
			// are shifted by the counts placed before them.
			verts = new List<Vector3>();
			verts.AddRange(topVertices);
			verts.AddRange(bottomVertices);
			verts.AddRange(sideVertices);

			for (int j = 0; j < bottomTriangles.Count; j++) {
				bottomTriangles[j] += topVertices.Count;
			}

			for (int j = 0; j < sideTriangles.Count; j++) {
				sideTriangles[j] += topVertices.Count + bottomVertices.Count;
			}

			surfaceTriangles = new List<int>();
			surfaceTriangles.AddRange(topTriangles);
			surfaceTriangles.AddRange(bottomTriangles);
			surfaceTriangles.AddRange(sideTriangles);

			Vector3[] normals = new Vector3[verts.Count];

			// Flat faces get axis normals: floor triangles point down and the moved top points up.
			for (int i = 0; i < topTriangles.Count; i++) {
				if (verts[topTriangles[i]].y < 0.5f) {
					normals[topTriangles[i]] = new Vector3(0, -1, 0);
				}
				else {
					normals[topTriangles[i]] = new Vector3(0, 1, 0);
				}
			}

			// Wall and bevel faces put their normalized face normal on all three of their unshared
			// vertices.
			for (int i = 0; i < sideTriangles.Count; i += 3) {
				Vector3 e1 = verts[sideTriangles[i + 1]] - verts[sideTriangles[i]];
				Vector3 e2 = verts[sideTriangles[i + 2]] - verts[sideTriangles[i]];
			
				Vector3 normal = Vector3.Cross(e1, e2).normalized;
				normals[sideTriangles[i]] = normal;
				normals[sideTriangles[i + 1]] = normal;
				normals[sideTriangles[i + 2]] = normal;
			}

			for (int i = 0; i < bottomTriangles.Count; i += 3) {
				Vector3 e1 = verts[bottomTriangles[i + 1]] - verts[bottomTriangles[i]];
				Vector3 e2 = verts[bottomTriangles[i + 2]] - verts[bottomTriangles[i]];
			
				Vector3 normal = Vector3.Cross(e1, e2).normalized;
				normals[bottomTriangles[i]] = normal;
				normals[bottomTriangles[i + 1]] = normal;
				normals[bottomTriangles[i + 2]] = normal;
			}

			// submesh0 holds every triangle, submesh1 the walls and submesh2 the bevel bands, all
			// indexing the same vertex array.
			List<int> submesh0 = new List<int>();
			List<int> submesh1 = new List<int>();
			List<int> submesh2 = new List<int>();
			Vector2[] uv0 = new Vector2[verts.Count];
			Vector2[] uv1 = new Vector2[verts.Count];
			Vector2[] uv2 = new Vector2[verts.Count];

			submesh0.AddRange(topTriangles);
			submesh0.AddRange(bottomTriangles);
			submesh0.AddRange(sideTriangles);
			submesh1.AddRange(sideTriangles);
			submesh2.AddRange(bottomTriangles);

			// Top and floor faces are mapped straight from x and z.
			for (int i = 0; i < topTriangles.Count; i++) {
				uv0[topTriangles[i]] = new Vector2(verts[topTriangles[i]].x, verts[topTriangles[i]].z);
			}

			// Wall UV0 runs along |x - 0.5| + z horizontally and y vertically. UV1 holds that
			// horizontal measure times 0.05, with v = 1 on top-level vertices and 0.01 at floor
			// level. Example: (-0.5, 1, 3) gives uv0 (4, 1) and uv1 (0.2, 1).
			for (int i = 0; i < sideTriangles.Count; i++) {
				float scale = 1;
				if (verts[sideTriangles[i]].y < 0.5f) {
					scale = 0.01f;
				}
				uv0[sideTriangles[i]] = new Vector2(Mathf.Abs(verts[sideTriangles[i]].x - 0.5f) + verts[sideTriangles[i]].z, verts[sideTriangles[i]].y);
				uv1[sideTriangles[i]] = new Vector2((Mathf.Abs(verts[sideTriangles[i]].x - 0.5f) + verts[sideTriangles[i]].z) * 0.05f, scale);
			}

			// Bevel UV1 v is 1 on the outer edge (y 1) and 0.1 on the moved edge (y 0.95).
			for (int i = 0; i < bottomTriangles.Count; i++) {
				float scale = 1;
				if (verts[bottomTriangles[i]].y < 0.995f) {
					scale = 0.1f;
				}
				uv0[bottomTriangles[i]] = new Vector2(verts[bottomTriangles[i]].x, verts[bottomTriangles[i]].z);
				uv1[bottomTriangles[i]] = new Vector2(Mathf.Abs(verts[bottomTriangles[i]].x - 0.5f) + verts[bottomTriangles[i]].z, scale);
			}

			// triangles holds the same indices in the same order as submesh0.
			return new Algorithm.MeshData()
			{
				vertices = verts.ToArray(),
				triangles = surfaceTriangles.ToArray(),
				normals = normals,
				submesh0 = submesh0.ToArray(),
				submesh1 = submesh1.ToArray(),
				submesh2 = submesh2.ToArray(),
				submesh0uv = uv0,
				submesh1uv = uv1,
				submesh2uv = uv2
			};
		}

		/// <summary>
		/// Builds a box one unit wide, from y -8 to 3 and z 0 to wall.length, with four side faces
		/// and no top or bottom. The eight corners are shared between faces. GenerateWallEdgeMesh
		/// starts from the same outline at y = 3.
		/// </summary>
		internal static Algorithm.MeshData GenerateWallMesh(Algorithm.WallData wall)
		{
			Algorithm.MeshData mesh = new Algorithm.MeshData();
			
			Vector3[] vertices = new Vector3[] {
				new Vector3(-0.5f, -8, 0),
				new Vector3(0.5f, -8, 0),
				new Vector3(0.5f, 3, 0),
				new Vector3(-0.5f, 3, 0),
				
				new Vector3(-0.5f, -8, wall.length),
				new Vector3(0.5f, -8, wall.length),
				new Vector3(0.5f, 3, wall.length),
				new Vector3(-0.5f, 3, wall.length)
			};

			int[] triangles = new int[] {
				0, 3, 2, 0, 2, 1, // front
				5, 6, 7, 5, 7, 4, // back
				1, 2, 6, 1, 6, 5, // right
				4, 7, 3, 4, 3, 0 // left
			};

			Vector3[] normals = new Vector3[vertices.Length];

			for (int i = 0; i < triangles.Length; i += 3) {
				Vector3 e1 = vertices[triangles[i + 1]] - vertices[triangles[i]];
				Vector3 e2 = vertices[triangles[i + 2]] - vertices[triangles[i]];
			
				Vector3 normal = Vector3.Cross(e1, e2).normalized;
				normals[triangles[i]] = normal;
				normals[triangles[i + 1]] = normal;
				normals[triangles[i + 2]] = normal;
			}

			Vector2[] uvs = new Vector2[vertices.Length];

			for (int i = 0; i < uvs.Length; i++) {
				// u is x + z, so it keeps running across the end faces and along the long faces; v
				// is height. Example: corner (0.5, 3, 10) maps to (10.5, 3).
				uvs[i] = new Vector2(vertices[i].x + vertices[i].z, vertices[i].y);
			}

			mesh.vertices = vertices;
			mesh.triangles = triangles;
			mesh.normals = normals;
			mesh.uvs = uvs;

			return mesh;
		}

		/// <summary>
		/// Builds a stepped rim on a wall top from five rectangular rings. It starts with the wall
		/// outline at y = 3, then alternates an outward step of offset and an upward step of rim.
		/// It ends 0.1 wider on every side at y = 3.3, where a flat quad closes the top.
		/// </summary>
		internal static Algorithm.MeshData GenerateWallEdgeMesh(Algorithm.WallData wall)
		{
			Algorithm.MeshData mesh = new Algorithm.MeshData();

			float offset = 0.05f;
			float rim = 0.15f;
			
			Vector3[] vertices = new Vector3[] { // bottom edge, bottom
				new Vector3(-0.5f, 3, 0),
				new Vector3(0.5f, 3, 0),
				new Vector3(0.5f, 3, wall.length),
				new Vector3(-0.5f, 3, wall.length),

				new Vector3(-0.5f - offset, 3, 0 - offset),
				new Vector3(0.5f + offset, 3, 0 - offset),
				new Vector3(0.5f + offset, 3, wall.length + offset),
				new Vector3(-0.5f - offset, 3, wall.length + offset),

				// first middle, bottom
				new Vector3(-0.5f - offset, 3 + rim, 0 - offset),
				new Vector3(0.5f + offset, 3 + rim, 0 - offset),
				new Vector3(0.5f + offset, 3 + rim, wall.length + offset),
				new Vector3(-0.5f - offset, 3 + rim, wall.length + offset),

				// first middle, top
				new Vector3(-0.5f - offset * 2, 3 + rim, 0 - offset * 2),
				new Vector3(0.5f + offset * 2, 3 + rim, 0 - offset * 2),
				new Vector3(0.5f + offset * 2, 3 + rim, wall.length + offset * 2),
				new Vector3(-0.5f - offset * 2, 3 + rim, wall.length + offset * 2),

				// second middle, bottom
				new Vector3(-0.5f - offset * 2, 3 + rim * 2, 0 - offset * 2),
				new Vector3(0.5f + offset * 2, 3 + rim * 2, 0 - offset * 2),
				new Vector3(0.5f + offset * 2, 3 + rim * 2, wall.length + offset * 2),
				new Vector3(-0.5f - offset * 2, 3 + rim * 2, wall.length + offset * 2)
			};

			// Each block of eight triangles joins one ring to the next, two triangles per side.
			int[] triangles = new int[] {
				// first bottom, bottom
				0, 4, 1, // front
				1, 4, 5, // front
				5, 2, 1, // right
				5, 6, 2, // right
				6, 7, 3, // back
				6, 3, 2, // back
				7, 4, 0, // left
				7, 0, 3, // left
				
				// first middle, bottom
				5, 9, 10, // right
				5, 10, 6, // right
				6, 10, 11, // back
				6, 11, 7, // back
				7, 11, 8, // left
				7, 8, 4, // left
				4, 8, 9, // front
				4, 9, 5, // front
				
				// first middle, top
				9, 13, 14, // right
				9, 14, 10, // right
				10, 14, 15, // back
				10, 15, 11, // back
				11, 15, 12, // left
				11, 12, 8, // left
				8, 12, 13, // front
				8, 13, 9, // front
				
				// second middle, top
				13, 17, 18, // right
				13, 18, 14, // right
				14, 18, 19, // back
				14, 19, 15, // back
				15, 19, 16, // left
				15, 16, 12, // left
				12, 16, 17, // front
				12, 17, 13, // front
				
				16, 19, 18, // top
				16, 18, 17 // top
			};

			Vector3[] normals = new Vector3[vertices.Length];

			for (int i = 0; i < triangles.Length; i += 3) {
				Vector3 e1 = vertices[triangles[i + 1]] - vertices[triangles[i]];
				Vector3 e2 = vertices[triangles[i + 2]] - vertices[triangles[i]];
			
				Vector3 normal = Vector3.Cross(e1, e2).normalized;
				normals[triangles[i]] = normal;
				normals[triangles[i + 1]] = normal;
				normals[triangles[i + 2]] = normal;
			}

			Vector2[] uvs = new Vector2[vertices.Length];

			for (int i = 0; i < uvs.Length; i++) {
				// v adds z to y, so the flat steps, which have constant y, still vary in v along
				// the wall.
				uvs[i] = new Vector2(vertices[i].x + vertices[i].z, vertices[i].y + vertices[i].z);
			}

			mesh.vertices = vertices;
			mesh.triangles = triangles;
			mesh.normals = normals;
			mesh.uvs = uvs;

			return mesh;
		}

		/// <summary>
		/// Raises or lowers every vertex of the collision pieces and the render mesh by a height
		/// offset sampled along z; x and z are left as they are. Local z is multiplied by 4 and
		/// added to plat.position.z before sampling, and the returned offset is divided by 4.
		/// Example: local z 2 on a platform at z 100 samples at 108, and an offset of 1.2 adds 0.3
		/// to y.
		/// </summary>
		internal static Algorithm.Platform BendPlatform(Algorithm.Platform plat, Algorithm alg, float globalOffset, float heightOffset)
		{
			Algorithm.MeshData[] meshes = plat.collisionMeshes;
			Algorithm.MeshData renderMesh = plat.renderMesh;
			for (int i = 0; i < meshes.Length; i++) {
				for (int j = 0; j < meshes[i].vertices.Length; j++) {
					// Each vertex is sampled at its own z, so vertices at the same z move by the
					// same amount and the piece bends only along its length.
					float offset = alg.GetHeightOffset(plat.position.z + meshes[i].vertices[j].z * 4, globalOffset) / 4;
					meshes[i].vertices[j] += new Vector3(0, offset, 0);
				}
			}

			plat.collisionMeshes = meshes;

			// Uses the same formula as the collision pieces, so the render mesh stays aligned with
			// them.
			for (int j = 0; j < renderMesh.vertices.Length; j++) {
				float offset = alg.GetHeightOffset(plat.position.z + renderMesh.vertices[j].z * 4, globalOffset) / 4;
				renderMesh.vertices[j] += new Vector3(0, offset, 0);
			}

			return plat;
		}
	}
}
