using System.Linq;
using UnityEngine;
using Xunit;

public class ToolsTest : Play
{
	[Fact]
	public void FpsCounterShowsFramesPerSecondInGreen()
	{
		Run("scene episode_1_2", "wait 12");
		// The counter reads 50.00 FPS in green. A HUDFPS component without a GUIText prints a
		// complaint and disables itself.
		Assert.Equal("50.00 FPS : 0", Text("FPS"));
		Assert.Equal(Color.green, GameObject.Find("FPS").GetComponent<GUIText>().material.color);
		var none = new GameObject("no text").AddComponent<HUDFPS>();
		Assert.Contains("UtilityFramesPerSecond needs a GUIText component!", Run("wait 1"));
		Assert.False(none.enabled);
	}

	/// <summary>
	/// Builds a child holding a single triangle at a local offset, turned about the y axis, with
	/// the given material.
	/// </summary>
	static MeshFilter Child(Transform parent, Material material, Vector3 at, float turn)
	{
		var child = new GameObject("child");
		child.transform.parent = parent;
		child.transform.localPosition = at;
		child.transform.Rotate(0, turn, 0);
		var filter = child.AddComponent<MeshFilter>();
		filter.mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) } };
		filter.mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
		child.AddComponent<MeshRenderer>().material = material;
		return filter;
	}

	[Fact]
	public void ChildMeshesAreCombinedIntoOneInTheParentsSpace()
	{
		var parent = new GameObject("parent");
		parent.transform.localPosition = new Vector3(5, 0, 0);
		var material = new Material();
		var a = Child(parent.transform, material, new Vector3(0, 0, 1), 0);
		var b = Child(parent.transform, material, new Vector3(0, 0, 2), 90);
		parent.AddComponent<CombineChildren>();
		Run("wait 1");
		var mesh = parent.GetComponent<MeshFilter>().mesh;
		// Vertices are in the parent's space, so the parent's x of 5 does not appear. Child a's
		// triangle shifts by z 1. Child b turns 90 degrees, so (1, 0, 0) becomes (0, 0, -1), and
		// then shifts by z 2 to (0, 0, 1).
		Assert.Equal(new[] { 0f, 0, 1, 1, 0, 1, 0, 1, 1, 0, 0, 2, 0, 0, 1, 0, 1, 2 },
			mesh.vertices.SelectMany(v => new[] { v.x, v.y, v.z }).Select(f => (float)System.Math.Round(f, 3)));
		// The triangles of both children are joined in order, and each child's renderer is
		// switched off. The combined renderer keeps the shared material.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, mesh.GetTriangles(0));
		Assert.False(a.GetComponent<Renderer>().enabled || b.GetComponent<Renderer>().enabled);
		Assert.Same(material, parent.GetComponent<Renderer>().material);
	}
}
