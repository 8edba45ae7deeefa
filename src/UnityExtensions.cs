using UnityEngine;

/// <summary>
/// Extension methods shared by the UI code.
/// </summary>
public static class UnityExtensions
{
    /// <summary>
    /// Finds a direct child by name, or with recursive any descendant, active or not; null if none.
    /// </summary>
    public static GameObject FindChild(this GameObject parent, string name, bool recursive = false)
    {
        Transform transform = parent.transform;

        for (int i = 0; i < transform.childCount; ++i)
        {
            GameObject child = transform.GetChild(i).gameObject;

            if (child.name == name)
            {
                return child;
            }

            if (recursive)
            {
                GameObject found = child.FindChild(name, true);
                if (found != null)
                {
                    return found;
                }
            }
        }

        return null;
    }

    public static void SetAlpha(this UnityEngine.UI.Graphic graphic, float alpha)
    {
        Color c = graphic.color;
        graphic.color = new Color(c.r, c.g, c.b, alpha);
    }
}
