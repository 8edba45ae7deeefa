/*
 * Extends the layout swap to a UILine's width, recording the authored width before base.Awake
 * applies the current aspect.
 */
using UnityEngine;

using FullInspector;
using Scripts.Core.Tools.UIShapes;

[ ExecuteInEditMode ]
public class LineLayoutModifier : LayoutModifier
{
	[SerializeField] float m_modifiedLineWidth;

	float m_defaultLineWidth;

	/////////////////////////////////////
	
    protected void Awake()
	{
		m_defaultLineWidth = gameObject.GetComponent<UILine>().Width;
		base.Awake();
	}

	protected override void Reset()
	{
		// Copies the recorded width, as well as the base defaults, into the alternates.
		m_modifiedLineWidth = m_defaultLineWidth;
		base.Reset();
	}

	protected override void ConfigureForIPad ()
	{
		gameObject.GetComponent<UILine>().Width = m_modifiedLineWidth;
		base.ConfigureForIPad ();
	}

	protected override void ConfigureForDefault ()
	{
		gameObject.GetComponent<UILine>().Width = m_defaultLineWidth;
		base.ConfigureForDefault ();
	}
}
