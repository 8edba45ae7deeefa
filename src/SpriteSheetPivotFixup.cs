/*
 * Sets a UI Image's RectTransform pivot to match its sprite's pivot, and can also resize the rect
 * in proportion to the image's preferred size. The rect size at the first call is kept as the base
 * for all later resizes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteSheetPivotFixup : MonoBehaviour {

    [SerializeField]
    private Vector2 m_preTrimmedSize = Vector2.zero;

    [SerializeField]
    private bool m_scaleBasedPreTrimmedSize;

    private Vector2 m_originalSizeDelta = Vector2.zero;

    private RectTransform m_transform;
    private Image m_image;

    private bool m_inited = false;
    private void Init() {
        m_transform = GetComponent<RectTransform>();
        m_image = GetComponent<Image>();
        m_originalSizeDelta = m_transform.sizeDelta;

        m_inited = true;
    }

    public void FixupSpritePivot() {
        if (!m_inited) {
            Init();
        }

        Rect spriteRect = m_image.sprite.rect;
        Vector2 spritePivot = m_image.sprite.pivot;

        if (m_scaleBasedPreTrimmedSize) {
            // For example, an original width of 200, a pre-trimmed width of 100 and a preferred
            // width of 80 give a width of 160.
            float width = m_originalSizeDelta.x / m_preTrimmedSize.x * m_image.preferredWidth;
            float height = m_originalSizeDelta.y / m_preTrimmedSize.y * m_image.preferredHeight;
            m_transform.sizeDelta = new Vector2(width, height);
        }

        Debug.Log("texture offset x=" + m_image.sprite.textureRectOffset.x.ToString() + " y=" + m_image.sprite.textureRectOffset.y.ToString());
        // The sprite pivot is in pixels, so dividing it by the sprite rect gives the normalized
        // pivot: a pivot of 32 on a rect 64 wide becomes 0.5.
        Vector2 newPivot = new Vector2(spritePivot.x / spriteRect.width, spritePivot.y / spriteRect.height);
        m_transform.pivot = newPivot;
    }
}
