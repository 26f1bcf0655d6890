/*
 * Fills each BuyPrices label with the price text stored in PlayerPrefs under the matching
 * InAppPurchaseManager.allSkus entry, falling back to "0.00". The two scene branches do the same
 * work. BuyPrices must not be longer than allSkus.
 */
using UnityEngine;

public class StorePageAnim : MonoBehaviour {
	
	public GameObject[] BuyBtns = new GameObject[6];
	public Vector3[] Buyposi = new Vector3[6];
	
	public TextMesh[] BuyPrices;
	public GameObject CloseBt;
	public static StorePageAnim obj;
	string[] pricesToShow;
	
	void Awake()
	{
		// Holds the most recently woken instance.
		obj = this;	
	}
	
	// Use this for initialization
	void Start () {	
		if(Application.loadedLevelName == "LevelSelection")
		{
			for (int i = 0; i < BuyPrices.Length; i++)
			{
				BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "0.00");
			}
		}
		else
		{
			for (int i = 0; i < BuyPrices.Length; i++)
			{
				BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "0.00");
			}
		}
	}
	
	public void ShowButtonAnim(){
	
	}
	
	public void HideButtonAnim(){
	
	}
}
