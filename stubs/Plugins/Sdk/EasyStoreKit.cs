// Stand-in for the EasyStoreKit iOS in-app purchase plug-in (EasyStoreKit, StoreKitProduct): payments are never possible here.
using UnityEngine;

public class StoreKitProduct
{
    public string identifier;
    public string title;
    public string description;
    public string price;
}

public class EasyStoreKit : MonoBehaviour
{
    private static string[] identifiers = new string[0];

    /// <summary>The product identifiers last assigned.</summary>
    public static string[] Identifiers { get { return (string[])identifiers.Clone(); } }

    public static void AssignIdentifiers(string[] productIdentifiers)
    {
        identifiers = productIdentifiers == null ? new string[0] : (string[])productIdentifiers.Clone();
    }

    /// <summary>Always false: there is no store to pay in.</summary>
    public static bool CanMakePayments() { return false; }

    /// <summary>Does nothing; no product list ever arrives.</summary>
    public static void LoadProducts() { }
}
