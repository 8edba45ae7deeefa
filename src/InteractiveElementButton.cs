/*
 * Forwards presses and releases of one interactive element type to the element controller, from UI
 * events or an arrow key, and notifies OnDownNotify subscribers on press; inactive or disabled
 * buttons ignore both.
 */
using UnityEngine;
using System;

public class InteractiveElementButton : MonoBehaviour
{
    public event Action OnDownNotify;

	[SerializeField] InteractiveElement.InteractiveElementType m_elementType;
	
	public void OnDown()
	{
        if ( isActiveAndEnabled )
        {
		    GameController.Instance.InteractiveElementController.Pressed( m_elementType );

            if (OnDownNotify != null)
            {
                OnDownNotify.Invoke();
            }
        }
	}
	
	public void OnUp()
	{
        if( isActiveAndEnabled )
        {
		    GameController.Instance.InteractiveElementController.Released( m_elementType );
        }
	}

    protected void Update()
    {
        KeyCode keyCode;

        // CloneLeft is bound to the right arrow and every other type to the left arrow.
        if( m_elementType == InteractiveElement.InteractiveElementType.CloneLeft )
        {
            keyCode = KeyCode.RightArrow;
        }
        else
        {
            keyCode = KeyCode.LeftArrow;
        }

        if( Input.GetKeyDown( keyCode ) )
        {
            OnDown();
        }

        if( Input.GetKeyUp( keyCode ) )
        {
            OnUp();
        }
    }
}
