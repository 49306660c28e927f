// Stand-in for the app store's purchase check; answers unpaid. Only a test's own call marks a
// product as bought.
using System.Collections.Generic;

namespace Store
{
    public static class StoreFront
    {
        static readonly HashSet<string> purchased = new HashSet<string>();

        public static bool IsPurchased(string productId) => productId != null && purchased.Contains(productId);

        /// <summary>For a test's own use only.</summary>
        public static void MarkPurchasedForTest(string productId)
        {
            if (productId != null) purchased.Add(productId);
        }

        /// <summary>For a test's own use only: back to unpaid.</summary>
        public static void ResetForTest() => purchased.Clear();
    }
}
