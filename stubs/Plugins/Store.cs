// Stand-ins for the ad service and the app store. An ad is written to the log. The store answers
// every purchase unpaid; only a test's own call can make it answer paid.
using System;
using UnityEngine;

public static class AdService
{
    public static void ShowInterstitial()
    {
        Debug.Log("Ad: interstitial shown");
    }
}

public static class Store
{
    static bool s_answerPaidForTest;

    public static void Purchase(string productId, Action<bool> onResult)
    {
        Debug.Log("Store: purchase of " + productId + (s_answerPaidForTest ? " paid" : " not paid"));
        onResult(s_answerPaidForTest);
    }

    /// <summary>
    /// For tests only: makes the next purchases answer paid or not.
    /// </summary>
    public static void AnswerPaidForTest(bool paid)
    {
        s_answerPaidForTest = paid;
    }
}
