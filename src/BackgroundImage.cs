/*
 * Sizes its Image to the parent's width and to the height that keeps the texture's aspect, at
 * Start and on each Refresh, also in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class BackgroundImage : MonoBehaviour
{

	// Use this for initialization
	protected void Start ()
	{
        Refresh();
	}

    public void Refresh()
    {
        UpdateImageToMatchParentWidth(GetComponent<Image>());
    }
	
	// Update is called once per frame
	protected void Update ()
    {
	}

    void UpdateImageToMatchParentWidth(Image image)
    {
        // New width for parent.
        RectTransform rect = image.GetComponent<RectTransform>();
        RectTransform parentRect = rect.parent.GetComponent<RectTransform>();
        Texture imageTexture = GetComponent<Image>().mainTexture;
        // The float cast avoids integer division; a 1024x512 texture gives 2, so an 800-wide
        // parent yields 800x400.
        float aspect = (float)imageTexture.width / imageTexture.height;

        rect.sizeDelta = new Vector2(parentRect.rect.width, parentRect.rect.width / aspect);
    }
}
