// Stand-in for the store's billing SDK: every purchase answers unpaid, unless a test's own call says otherwise.
using System;
using UnityEngine;

public static class Billing
{
    internal static bool paid;

    // For tests only; nothing in the game or the host calls it.
    public static void AnswerPaid() { paid = true; }

    public static void Purchase(string productId, Action<bool> result)
    {
        Engine.Out.WriteLine("purchase " + productId + ": " + (paid ? "paid" : "unpaid"));
        result(paid);
    }
}
