using DG.Tweening;

public static class Timer
{
    /// <summary>
    /// Calls back once after that many seconds of game time (stops while the time scale is 0).
    /// </summary>
    public static void DelayedCall(float seconds, System.Action callback)
    {
        float elapsed = 0.0f;
        DOTween.To(() => elapsed, x => elapsed = x, seconds, seconds).OnComplete(() => callback());
    }
}
