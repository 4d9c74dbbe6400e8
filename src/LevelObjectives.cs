/*
 * Acts as one checkpoint in a chain of level objectives. When an object named "Collision" enters
 * its trigger, it either reveals NextTarget and asks the GameController to show the next
 * objective, or, if there is no NextTarget, freezes the car and reports LevelCompleted. In both
 * cases the checkpoint then deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class LevelObjectives : MonoBehaviour {
	public GameObject NextTarget;
	public bool isLatTraget;
	// Use this for initialization
	void Start () {
		// Start clears this flag, so the freeze block in OnTriggerEnter runs only if the flag is
		// set after Start.
		isLatTraget= false;
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	 
	
	void OnTriggerEnter(Collider col)

	{
		Debug.Log(col.gameObject.name+"-----name");
		if(col.gameObject.name.Equals("Collision"))
		{
			Debug.Log(col.gameObject.name+"-----name--car");
			//enable next target and objective
			if(NextTarget!=null)
			{
				NextTarget.SetActive(true);
			// Hiding the renderer and children here matters only for the time left in this method,
			// because the whole object is deactivated at the end.
			gameObject.GetComponent<Renderer>().enabled = false;
				foreach(Transform child in transform){
					child.gameObject.SetActive(false);
				}
				GameObject.Find("GameController").GetComponent<GameController>().SendMessage("NextObjective_Message_Display");
			
				if(gameObject.GetComponent<SphereCollider>())
			{
					gameObject.GetComponent<SphereCollider>().enabled=false;
			}		
			

				
			}else
				
			{

				if(gameObject.GetComponent<SphereCollider>())
				{
					gameObject.GetComponent<SphereCollider>().enabled=false;
				}
				gameObject.GetComponent<Renderer>().enabled = false;
			
				// A final checkpoint needs at least one child, because GetChild(0) throws
				// otherwise.
				gameObject.transform.GetChild(0).gameObject.SetActive(false);

				// The collider belongs to a child of the car, so the lookups search upward.
				// Disabling control and making the body kinematic stops the car in place.
				col.GetComponentInParent<VehicleControl>().enabled=false;
				col.GetComponentInParent<Rigidbody>().isKinematic=true;
				GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
			}

			if(isLatTraget)
			{
				col.GetComponentInParent<VehicleControl>().enabled=false;
				col.GetComponentInParent<Rigidbody>().isKinematic=true;
			}


			gameObject.SetActive(false);
		}
	}
	void OnTriggerExit(Collider col)
	{

	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(3f);
		Debug.Log("Completed");

	}
}
