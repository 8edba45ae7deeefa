namespace UnityEngine.UI.Extensions
{
    public static class RectTransformExtensions
    {
        /// <summary>
        /// The transform's position in the canvas' space, so transforms under different parents
        /// can be compared.
        /// </summary>
        public static Vector2 AbsolutePosition(this RectTransform transform, CanvasScaler canvasScaler)
        {
            Vector3 position = canvasScaler.GetComponent<RectTransform>().InverseTransformPoint(transform.position);
            return new Vector2(position.x, position.y);
        }
    }
}
