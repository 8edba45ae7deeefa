/*
 * Draws a time bar in four coloured segments, one for each time band, that shrink as a level's
 * remaining time falls. The segments are generated Image children placed right to left with
 * right-edge pivots, and each is as wide as its band's share of the total time limit.
 * Level.OnLevelInit calls Reset, which loads the limits for that level, and Update then sizes each
 * segment from the level's TimeLeft. In edit mode, the segments are destroyed and rebuilt every
 * frame and removed before serialization.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

[ExecuteInEditMode]
public class RewardProgressBar : MonoBehaviour, ISerializationCallbackReceiver {

    private Level m_level;

    [SerializeField]
    private Color[] m_colours = new Color[4];

    private Image[] m_elementImages = new Image[4];

    /// <summary>
    /// These are the band starts: segment i covers limits[i] up to limits[i+1], and the last
    /// segment runs up to the time limit.
    /// </summary>
    private float[] m_limits = new float[4] { 0.0f, 25.0f, 50.0f, 75.0f };
    private float m_timelimit = 100.0f;

    protected void Awake() {
        InitElements(m_timelimit);

        Level.OnLevelInit += this.Reset;
    }

    protected void OnDestroy() {
        Level.OnLevelInit -= this.Reset;
    }

    private void InitElements(float timeLimit) {
        RecreateElements(m_elementImages, m_colours);
        ResetElementsForLevel(m_limits, timeLimit, m_elementImages);
    }

    private void ResetElementsForLevel(float[] limits, float timeLimit, Image[] elements) {
        RectTransform rect = GetComponent<RectTransform>();
        float posX = rect.sizeDelta.x;

        // For example, a bar width of 400, limits of 0, 25, 50 and 75 and a time limit of 100 give
        // four widths of 100 at x positions 400, 300, 200 and 100.
        for (int i = 0; i < 4; i++) {
            float limit = (i < 3) ? limits[i + 1] : timeLimit;
            float width = (limit - limits[i]) / timeLimit * rect.sizeDelta.x;

            RectTransform elementRect = elements[i].GetComponent<RectTransform>();
            elementRect.sizeDelta = new Vector2(width, elementRect.sizeDelta.y);
            elementRect.anchoredPosition = new Vector2(posX, 0.0f);

            posX -= width;
        }
    }

    private void RecreateElements(Image[] elements, Color[] colours) {
        ClearElementsImages(m_elementImages);

        RectTransform rect = GetComponent<RectTransform>();

        float width = rect.sizeDelta.x / 4.0f;
        float posX = rect.sizeDelta.x;

        for (int i = 0; i < 4; i++) {
            Image image = CreateElementImage("Active_" + ((LevelData.Medal)i).ToString(), posX, width, rect.sizeDelta.y, colours[i], rect);
            elements[i] = image;
            posX -= width;
        }
    }

    private Image CreateElementImage(string name, float posX, float width, float height, Color colour, RectTransform parentTransform) {
        Image image = new GameObject(name, typeof(Image)).GetComponent<Image>();
        image.color = colour;
        RectTransform rect = image.GetComponent<RectTransform>();

        rect.SetParent(parentTransform);

        rect.sizeDelta = new Vector2(width, height);
        rect.anchoredPosition = new Vector2(posX, 0.0f);
        rect.localScale = Vector3.one;
        rect.pivot = new Vector2(1.0f, rect.pivot.y);

        return image;
    }

    protected void Update() {
        if (!Application.isPlaying) {
            InitElements(m_timelimit);
        }

        if (m_level != null) {
            UpdateElements(m_elementImages, m_limits, m_level.TimeLeft, m_timelimit);
        }
    }

    public void Reset(Level level) {
        m_level = level;

        SceneData sceneData = level.Data.SceneData;
        m_timelimit = sceneData.TimeLimit;
        // Index 3 takes the gold limit and index 1 the bronze limit, so segment 0 runs from zero
        // up to the bronze limit.
        m_limits[3] = sceneData.GoldTimeLimit;
        m_limits[2] = sceneData.SilverTimeLimit;
        m_limits[1] = sceneData.BronzeTimeLimit;

        ResetElementsForLevel(m_limits, m_timelimit, m_elementImages);
        // Passing the time limit as the current time fills every segment.
        UpdateElements(m_elementImages, m_limits, m_timelimit, m_timelimit);
    }

    private void UpdateElements(Image[] elements, float[] limits, float currentTime, float timeLimit) {
        RectTransform rect = GetComponent<RectTransform>();

        for (int i = 0; i < 4; i++) {
            float limit = (i < 3) ? limits[i + 1] : timeLimit;

            // With 60 seconds left and bands of 25, segments 0 and 1 stay full, segment 2 is at
            // 0.4 of its width and segment 3 is empty.
            float timeFraction = Mathf.Clamp01((currentTime - limits[i]) / (limit - limits[i]));
            float width = (limit - limits[i]) / timeLimit * rect.sizeDelta.x;
            float newWidth = width * timeFraction;

            RectTransform elementRect = elements[i].GetComponent<RectTransform>();
            elementRect.sizeDelta = new Vector2(newWidth, elementRect.sizeDelta.y);
        }
    }

    private void ClearElementsImages(Image[] elements) {
        foreach (Image image in elements) {
            if (image != null) {
                // DestroyImmediate is used because this clearing also runs in edit mode, where
                // Destroy is not allowed.
                DestroyImmediate(image.gameObject);
            }
        }
    }

    public void OnBeforeSerialize() {
        if (!Application.isPlaying) {
            ClearElementsImages(m_elementImages);
        }
    }

    public void OnAfterDeserialize() {
    }
}
