/*
 * Lazily created purchase helper: Instance builds a named GameObject carrying this script and
 * EasyStoreKit, and BuyNow stores a purchase's count, price, callback and product id before asking
 * the store to load that product.
 */
using UnityEngine;

public class IAPScript : MonoBehaviour {
	static IAPScript _instance = null;
	static GameObject container;

	GameEvent.OnSdkBuyNowCallback		buyNowCallback;
	private StoreKitProduct[]			products;	
	private double						buyPrice;
	private int 						buyNumber 	= 1;
	private string						tmpProductId= string.Empty;

	public void Init()
	{
		IAPScript instance =IAPScript.Instance;
	}
	public static IAPScript Instance
	{
		get
		{
			// Unity's bool test is false for a destroyed object, so the container is rebuilt if
			// the old one was destroyed.
			if (!_instance) 
			{
				container = new GameObject();
				container.name = "IAPScript";
				_instance = container.AddComponent(typeof(IAPScript)) as IAPScript;
				container.AddComponent<EasyStoreKit>();
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	public void BuyNow(string productID, int number, double price, GameEvent.OnSdkBuyNowCallback aCallBack)
	{
		buyNumber 		= number;
		buyPrice 		= price;
		buyNowCallback 	= aCallBack;
		string[] identifiers = new string[] { productID };
		tmpProductId=productID;
		EasyStoreKit.AssignIdentifiers( identifiers );
		// Products load only with network access and payment permission; otherwise the request
		// just logs.
		if( Application.internetReachability != NetworkReachability.NotReachable ) 
		{
			if (EasyStoreKit.CanMakePayments()) 
			{
				products = null;
				EasyStoreKit.LoadProducts();
			}
			else
			{
				Debug.Log("Application is not allowed to make payments!");
			}
		} 
		else 
		{		
			Debug.Log("No internet connection available!");
		}
	}

}
