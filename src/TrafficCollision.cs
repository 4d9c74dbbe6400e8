/*
 * Stops a traffic car's path following and animation when the PoliceCar hits it, and reports
 * LevelFailed on every such hit.
 */
using UnityEngine;
using System.Collections;

public class TrafficCollision : MonoBehaviour {
	
	public AudioClip CrashSound;
	public AudioClip LowCrashSound;
	bool delay=true;
	// Use this for initialization
	void Start () {
		delay = true;
	}
	
	void OnCollisionEnter(Collision col)
	{
		
		if(col.gameObject.name.Equals("PoliceCar"))
		{
			Debug.Log("Traffic"+col.gameObject.name);	
			gameObject.GetComponent<Pathss>().enabled=false;
			gameObject.GetComponent<Animation>().Stop();
				Debug.Log("Traffic"+col.gameObject.name);	
				GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelFailed");
		
			// Vibration and the crash sound play at most once every four seconds, because the
			// Delay coroutine sets the flag back to true after that time.
			if(delay)
			{

			Handheld.Vibrate();
			col.gameObject.GetComponent<AudioSource>().PlayOneShot(CrashSound);
			delay=false;
			StartCoroutine(Delay());
			}
		}	
		
	}
	void OnCollisionExit(Collision col)
	{
		
	}
	
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(4f);
		delay=true;
	}
}
