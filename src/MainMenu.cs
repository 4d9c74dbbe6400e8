/*
 * Handles the main menu's button callbacks. Each one plays the click sound through the main
 * camera's AudioSource, then starts the game, opens an external page or mail, quits, or closes the
 * exit dialog.
 */
using UnityEngine;

using UnityEngine.UI;

public class MainMenu : MonoBehaviour {


	
	public AudioClip clickSound;
	
	public GameObject exitDialog;

	// Use this for initialization
	void Awake () {
	}
	
	void Start () {

		

	}
	

	
	public void PlayButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		// The interstitial is requested before the car selection scene loads.
		AdNetwork.Chartboost_Interstitial_Show();
		
		Application.LoadLevel("CarChooseScene 1");
	}
	public void MoreButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		Application.OpenURL(AdNetwork.moreAppsLink());
	}
	public void FeedbackButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		SendFeedbackMail();
	}
	public void Exit_YesButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		
		Application.Quit();
		
	}
	public void Exit_NoButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		// Closes only the dialog, so the menu stays usable.
		exitDialog.SetActive(false);
	}
	
	public void SendFeedbackMail()
	{
		Application.OpenURL("mailto:feedback@studio.example");
	}

	public void privacy(){
		Application.OpenURL("http://studio.example/privacy.html");
			}

	public void POpUpCross()
	{
	}


}
