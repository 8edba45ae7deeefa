/*
 * Chooses once, at Awake, between this camera and an alternate iPad camera by screen aspect,
 * enabling one and disabling the other.
 */
using UnityEngine;

public class AspectCamera : MonoBehaviour
{
    const float IPAD_CAMERA_MAX_ASPECT = 1.49f;

    [SerializeField] Camera m_iPadCamera;

    protected void Awake()
    {
        Camera camera = GetComponent<Camera>();

        if( ShouldUseiPadCamera() )
        {
            m_iPadCamera.gameObject.SetActive( true );
            camera.gameObject.SetActive( false );
        }
        else
        {
            m_iPadCamera.gameObject.SetActive( false );
            camera.gameObject.SetActive( true );
        }
    }

    private bool ShouldUseiPadCamera()
    {
        float width = Screen.width;
        float height = Screen.height;

        // Width over height: 2048x1536 gives 1.33 and uses the iPad camera, while 1920x1080 gives
        // 1.78 and does not.
        float aspect = width / height;
        return aspect <= IPAD_CAMERA_MAX_ASPECT;
    }


}
