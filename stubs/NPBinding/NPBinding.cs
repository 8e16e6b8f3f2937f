// Stand-in for the native plugin binding: the rate-my-app prompt and the store (Billing), which
// answers unpaid unless a test sets AnswersPaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NPBinding
{
    public static readonly UtilityService Utility = new UtilityService();
    public static readonly BillingService Billing = new BillingService();

    public class UtilityService
    {
        public readonly RateMyAppService RateMyApp = new RateMyAppService();
    }

    public class RateMyAppService
    {
        public void AskForReviewNow()
        {
            Debug.Log("NPBinding: review requested");
        }
    }

    public class BillingService
    {
        // Only tests set this; the store never takes a payment otherwise.
        public bool AnswersPaid;

        private readonly List<string> purchased = new List<string>();

        public void BuyProduct(string productId, Action<string, bool> onFinished)
        {
            if (AnswersPaid && !purchased.Contains(productId))
            {
                purchased.Add(productId);
            }
            onFinished(productId, AnswersPaid);
        }

        public void RestorePurchases(Action<string[]> onFinished)
        {
            onFinished(AnswersPaid ? purchased.ToArray() : new string[0]);
        }
    }
}
