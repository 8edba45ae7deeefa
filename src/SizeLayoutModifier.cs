/*
 * Extends the layout swap to the RectTransform's sizeDelta, recording the authored size before
 * base.Awake configures for the current aspect.
 */
using UnityEngine;

using FullInspector;

[ ExecuteInEditMode ]
public class SizeLayoutModifier : LayoutModifier
{
	[SerializeField] Vector2 m_modifiedSize = Vector2.zero;

	Vector2 m_defaultSize = Vector2.zero;

	/////////////////////////////////////
	
    protected void Awake()
	{
		m_defaultSize = gameObject.GetComponent<RectTransform>().sizeDelta;
		base.Awake();
	}

	protected override void Reset()
	{
		m_modifiedSize = m_defaultSize;
		base.Reset();
	}

	protected override void ConfigureForIPad ()
	{
		// Size is set before the base applies scale and anchored position.
		gameObject.GetComponent<RectTransform>().sizeDelta = m_modifiedSize;
		base.ConfigureForIPad ();
	}

	protected override void ConfigureForDefault ()
	{
		gameObject.GetComponent<RectTransform>().sizeDelta = m_defaultSize;
		base.ConfigureForDefault ();
	}
}
