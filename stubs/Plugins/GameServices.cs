// Stand-in for the sign-in and leaderboard service: signing in always succeeds; scores are kept in
// memory for this run and answered on the next frame, best first.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameServices : MonoBehaviour
{
    readonly List<long> m_scores = new List<long>();
    readonly List<Action<long[]>> m_pendingLoads = new List<Action<long[]>>();

    public event Action OnSignInSucceeded;
    public event Action OnSignedOut;

    public bool SignedIn { get; private set; }

    public void SignIn()
    {
        SignedIn = true;
        OnSignInSucceeded?.Invoke();
    }

    public void SignOut()
    {
        SignedIn = false;
        OnSignedOut?.Invoke();
    }

    public void ReportScore(long score)
    {
        m_scores.Add(score);
    }

    public void LoadScores(Action<long[]> callback)
    {
        m_pendingLoads.Add(callback);
    }

    protected void Update()
    {
        Action<long[]>[] loads = m_pendingLoads.ToArray();
        m_pendingLoads.Clear();
        foreach (Action<long[]> callback in loads)
        {
            callback(m_scores.OrderByDescending(score => score).ToArray());
        }
    }
}
