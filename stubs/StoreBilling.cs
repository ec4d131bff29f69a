// Stand-in for the app store's billing, not the store: every purchase comes back unpaid. Only a
// test may mark a product paid (paid.Add).
using System.Collections.Generic;
using UnityEngine;

public static class StoreBilling
{
    public static readonly HashSet<string> paid = new HashSet<string>();
    public static readonly List<string> asked = new List<string>();

    /// <summary>Asks the store for the product; true when it was paid.</summary>
    public static bool Buy(string productId)
    {
        asked.Add(productId);
        Debug.Log("store: " + productId + (paid.Contains(productId) ? " paid" : " not paid"));
        return paid.Contains(productId);
    }
}
