using UnityEngine;
using System;

using ch.sycoforge.Decal;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Projects Easy Decal decals and keeps them so they can all be destroyed on level reset or before
/// a scene load.
/// </summary>
public class DecalController : MonoBehaviour
{
	// Constants
	// -----------------------------------------------
	// Maximum number of decals added to the scene.
	const int MAX_NUM_DECALS = 256;

	// Private Members
	// -----------------------------------------------
	private Material                m_material = null;
	private GameObject              m_decalPrefab = null;
	/// <summary>
	/// Capped at 256; once full, further Add calls are ignored until Reset.
	/// </summary>
	private List<EasyDecal>         m_decalCache = new List<EasyDecal>( MAX_NUM_DECALS );


	/////////////////////////////////////////////////////////////////////////
	
	protected void Awake()
	{
		m_material = SRResources.Materials.Decal.Load();
		m_decalPrefab = SRResources.Prefabs.Decal.Load();

        Level.OnLevelReset += HandleLevelReset;
        // GameController.Instance must exist before this Awake runs.
        GameController.Instance.LoadingController.OnPreSceneLoad += Reset;
    }
	
    private void HandleLevelReset( Level level )
    {
        Reset();
    }

	// Add a decal
	public void Add( Vector3 position, Vector3 normal, Vector3 forward, GameObject parent )
	{
		// When decals are disabled for the device quality, hits add nothing.
		if( GameController.Instance.DeviceQuality.DecalsEnabled && m_decalCache.Count < MAX_NUM_DECALS )
		{
            // Only the yaw of the hit direction is passed; pitch and roll come from the surface
            // normal.
            float forwardYRotation = Quaternion.FromToRotation(Vector3.forward, forward).eulerAngles.y;

            m_decalCache.Add(EasyDecal.ProjectAt(m_decalPrefab, 
                parent, 
                position, 
                normal,
                forwardYRotation));
		}
	}

	// Remove them all
	public void Reset()
	{
        foreach ( EasyDecal decal in m_decalCache )
		{
            // Decals may already have gone with a destroyed parent; Unity's null check on the decal
            // itself skips those, as reading gameObject from a destroyed one throws.
            if( decal != null )
			{
				Destroy( decal.gameObject );
			}
		}

		// Cleared after destroying, so the cap counts again from zero.
		m_decalCache.Clear();
	}
	
	/////////////////////////////////////////////////////////////////////////

	// Creates our decal gameobjects
	Decal CreateDecal( int index )
	{
		Decal decal = new GameObject( "Decal" + index.ToString(), typeof( Decal ) ).GetComponent< Decal >();
		decal.Init( this, m_material );
		return decal;
	}
}
