// Stand-in for the Easy Decal plug-in: projecting places a copy of the decal prefab on the surface.
using UnityEngine;

namespace ch.sycoforge.Decal
{
    public class EasyDecal : MonoBehaviour
    {
        /// <summary>
        /// A copy of the prefab at position, its up along the surface normal and turned by
        /// yRotation degrees about it, under parent.
        /// </summary>
        public static EasyDecal ProjectAt(GameObject decalPrefab, GameObject parent, Vector3 position, Vector3 normal, float yRotation)
        {
            GameObject go = Instantiate(decalPrefab);
            EasyDecal decal = go.GetComponent<EasyDecal>();
            if (decal == null)
            {
                decal = go.AddComponent<EasyDecal>();
            }
            go.transform.position = position;
            go.transform.rotation = Quaternion.FromToRotation(Vector3.up, normal) * Quaternion.AngleAxis(yRotation, Vector3.up);
            go.transform.parent = parent.transform;
            return decal;
        }
    }
}
