/*
 * On devices equivalent to or worse than the configured one, replaces the renderer's shared
 * material at Start with a new material that uses the named shader and keeps the old main texture.
 */
using UnityEngine;

// The MeshRenderer is needed to perform the switch to an alternative shader.
[RequireComponent(typeof(MeshRenderer))]
public class SwitchShaderForDevice : MonoBehaviour
{
    // Member Variables
    // ----------------------------------------------------------------
    [SerializeField] EquivalentDevice.DEVICE m_device = EquivalentDevice.DEVICE.IPHONE5;
    [SerializeField] string m_shaderName = "Legacy Shaders/Diffuse";
    //-----------------------------------------------------------------
	protected void Start ()
    {
        if (EquivalentDevice.DeviceIsEquivalentOrWorseThan(m_device))
        {
            SwitchShader(gameObject.GetComponent<MeshRenderer>(), Shader.Find(m_shaderName));
        }
    }

    void SwitchShader(MeshRenderer renderer, Shader shader)
    {
        // An unknown shader name makes Shader.Find return null, which leaves the material
        // unchanged.
        if(renderer != null && shader != null)
        {
            Material newMaterial = new Material(shader);
            newMaterial.mainTexture = renderer.sharedMaterial.mainTexture;

            // Only the main texture carries over; other material properties take the new shader's
            // defaults.
            renderer.sharedMaterial = newMaterial;
        }
    }
}
