/*
 * Handles a completed Unity IAP purchase by matching its product id and applying the effect tied
 * to that id.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Purchasing;


public class PurchaseResults : MonoBehaviour {

	public GameObject  Purhase_Dialogue;
	public GameObject  Success_Dialogue;
	public RectTransform Purchase_Dialogue_Anim;
	
	// Use this for initialization
	void Start () {
	
	}	
	
	public void  Fulfill (Product product)
	{
		// A null product is skipped without any log.
		if (product != null) {
			switch (product.definition.id) {
			case "com.quadjeep.setone":
				Debug.Log ("You Got Money1!");
				break;
			case "com.quadjeep.settwo":
				Debug.Log ("You Got Money1!");
				break;
			case "com.quadjeep.setthree":
				Debug.Log ("You Got Money1!");
				break;
			case "com.quadjeep.setfour":
				Debug.Log ("You Got Money1!");
				break;	
			// This stores removeAds as 1 in PlayerPrefs and saves at once so the flag outlasts a
			// restart, then calls AdNetwork.hideAdmob.
			case "com.off.road.hill.climb.removeads":
				Debug.Log ("No ads!!!!");
				PlayerPrefs.SetInt ("removeAds", 1);
				PlayerPrefs.Save();
				AdNetwork.hideAdmob();
				break;		
			// Any other id is only logged and changes nothing.
			default:
				Debug.Log ( string.Format ("Unrecognized productId \"{0}\"", product.definition.id));
				
				break;
			}
		}
	}
	
	public void Play_Purchase_Dialogue_Anim(){
		
	}
}
