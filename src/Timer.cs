/*
 * Counts down the level time shown in the attached Text. Start picks the minutes for the saved
 * level and clears the end flags. Update removes one second each time the millisecond counter runs
 * out, and at 0 : 0 it stores GameOver, sets timeUp and sends TimesUp to the GameController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Timer : MonoBehaviour {


	private float minutes,seconds,miliseconds;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		PlayerPrefs.SetString("LevelEnd",string.Empty);
		PlayerPrefs.SetInt ("timeUp", 0);
		PlayerPrefs.Save ();



		switch(PlayerPrefs.GetInt("Level").ToString()){
			
		case "1": minutes=2;
			
			break;
			
		case "2":  minutes=3;	
			
			break;
			
		case "3":  minutes=4;
			
			break;
			
		case "4": minutes=4;
			
			break;
			
		case "5": minutes=5;	

			break;
			
		case "6": minutes=4;	
			
			break;
			
		case "7": minutes=4;

			break;
			
		case "8": minutes=4;
			
			break;
			
		case "9": minutes=5;
			
			break;
			
		case "10": minutes=5;
			
			break;
			
			
			
		}
			
	}
	
	// Update is called once per frame
	void Update () {

		// The counter refills to 100 and drains at 100 per second, so each refill is one second.
		// On the first frame seconds is 0, so level 1's 2 minutes first show as 1 : 59.
		if(miliseconds<=0)
		{
			if(seconds<=0)
			{	
				minutes--;
				seconds=59;
			}else if(seconds>=0)
			{
				seconds--;
			}
				
			miliseconds=100;
		}
		miliseconds -= Time.deltaTime * 100;
		gameObject.GetComponent<Text>().text=string.Format("{0} : {1}",minutes,seconds);
		if(minutes==0 && seconds==0)
		{
			PlayerPrefs.SetString("LevelEnd","GameOver");
			PlayerPrefs.SetInt("timeUp",1);
			PlayerPrefs.Save();
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("TimesUp");
			// Disabling the component stops Update, so the end messages are sent once.
			enabled = false;
			
		}

	}
	IEnumerator TimesUp_Delay()
	{
		yield return new WaitForSeconds(3f);
	}
}
