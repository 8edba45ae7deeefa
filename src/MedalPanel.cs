/*
 * Shows the one medal object that matches a level result and fades all of the panel's child
 * images. Reset picks the object and restores full alpha, which undoes an earlier Fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MedalPanel : MonoBehaviour {

    [SerializeField]
    private GameObject m_gold;

    [SerializeField]
    private GameObject m_silver;

    [SerializeField]
    private GameObject m_bronze;

    [SerializeField]
    private GameObject m_noMedal;

    private Image[] m_medalImages;

    protected void Awake() {
        m_medalImages = GetComponentsInChildren<Image>();
    }

    public void Reset(bool complete, LevelData.Medal medal) {
        SetMedalObjectActive(m_gold, medal == LevelData.Medal.Gold);
        SetMedalObjectActive(m_silver, medal == LevelData.Medal.Silver);
        SetMedalObjectActive(m_bronze, medal == LevelData.Medal.Bronze);
        // The no-medal marker shows only for a completed level, so an incomplete level with
        // NoMedal shows none of the four objects.
        SetMedalObjectActive(m_noMedal, complete && medal == LevelData.Medal.NoMedal);

        foreach (Image image in m_medalImages) {
            image.SetAlpha(1.0f);
        }
    }

    public void Fade(float duration) {
        foreach (Image image in m_medalImages) {
            image.DOFade(0.0f, duration);
        }
    }

    /// <summary>
    /// Unassigned medal slots are skipped, so a panel may leave any of the four empty.
    /// </summary>
    private void SetMedalObjectActive(GameObject obj, bool active) {
        if (obj != null) {
            obj.SetActive(active);
        }
    }
}
