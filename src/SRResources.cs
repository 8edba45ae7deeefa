/*
 * Static handles that pair a name with a Resources path, for a decal material and a decal prefab;
 * the private constructors keep these classes from being instantiated.
 */
using TypeSafe;
using UnityEngine;

/// <summary>
/// Typed handles for the assets under Resources/.
/// </summary>
public sealed class SRResources
{
	private const string _tsInternal = "1.2.2-Unity5";
	private SRResources () {}

	public sealed class Materials
	{
		private Materials () {}

		public static Resource<Material> Decal => __decal;
		private static Resource<Material> __decal = new Resource<Material>("Decal", "Materials/Decal");
	}

	public sealed class Prefabs
	{
		private Prefabs () {}

		public static Resource<GameObject> Decal => __decal;
		private static Resource<GameObject> __decal = new Resource<GameObject>("Decal", "Prefabs/Decal");
	}
}
