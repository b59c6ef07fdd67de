// Small replacement of the engine's mesh helper, written from its one caller, CombineChildren:
// it merges the given meshes into one. The stand-in Mesh keeps plain triangle lists, so
// generateStrips changes nothing.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	// One mesh holding every instance's vertices moved by its transform, and the triangles of
	// that instance's sub-mesh, re-indexed.
	public static Mesh Combine(MeshInstance[] instances, bool generateStrips)
	{
		var vertices = new List<Vector3>();
		var triangles = new List<int>();
		foreach (var instance in instances)
		{
			if (instance.mesh == null) continue;
			int first = vertices.Count;
			foreach (var v in instance.mesh.vertices) vertices.Add(instance.transform.MultiplyPoint(v));
			foreach (var index in instance.mesh.GetTriangles(instance.subMeshIndex)) triangles.Add(first + index);
		}
		var combined = new Mesh();
		combined.vertices = vertices.ToArray();
		combined.SetTriangles(triangles.ToArray(), 0);
		return combined;
	}
}
