/*
 * Sets up a level scene from saved PlayerPrefs. Awake sets the material on the PoliceCar's first
 * child to match the saved car choice and, for some levels, moves the car to a start point and
 * swaps the skybox. Start then leaves only the current level's objective active.
 */
using UnityEngine;

public class LevelObjectivesManager : MonoBehaviour {
	public GameObject[] Level_Objectives;
	public GameObject[] CarPositions;
	public Material[]  sky;
	public Material[] mats;

	void Awake()
	{
		// A missing or unrecognised choice matches no case and leaves the material unchanged.
		switch(PlayerPrefs.GetString("SelectedCArs")){
			
		case "BlueCar":
			
			GameObject.Find("PoliceCar").transform.GetChild(0).GetComponent<Renderer>().material=mats[0];
			
			break;
			
			
		case "RedCar":
			
			GameObject.Find("PoliceCar").transform.GetChild(0).GetComponent<Renderer>().material=mats[1];
			
			break;
			
			
		case "YellowCar":
			
			GameObject.Find("PoliceCar").transform.GetChild(0).GetComponent<Renderer>().material=mats[2];
			
			break;
			
		case "GreenCar":
			
			GameObject.Find("PoliceCar").transform.GetChild(0).GetComponent<Renderer>().material=mats[3];
			
			break;
		}
		
		if(PlayerPrefs.GetInt("Level")==2)
		{

			RenderSettings.skybox=sky[0];
		}
		if (PlayerPrefs.GetInt("Level")==3) {
			
		
			// Levels 3 to 6 use CarPositions[Level - 3]. Level 5 keeps the current skybox.
			GameObject.Find("PoliceCar").transform.position = CarPositions[0].transform.position;
			RenderSettings.skybox=sky[1];

		}
			else if (PlayerPrefs.GetInt("Level")==4) {
			
			GameObject.Find("PoliceCar").transform.position = CarPositions[1].transform.position;
			RenderSettings.skybox=sky[2];
		
		} 
			else if (PlayerPrefs.GetInt("Level")==5) {
			
			GameObject.Find("PoliceCar").transform.position = CarPositions[2].transform.position;
		} 
		else if (PlayerPrefs.GetInt("Level")==6) {
			
			GameObject.Find("PoliceCar").transform.position = CarPositions[3].transform.position;
			RenderSettings.skybox=sky[3];
			
		} 

	}
	
	// Use this for initialization
	void Start () {

		Debug.Log(PlayerPrefs.GetInt("Level"));
	
		for(int i=0; i < Level_Objectives.Length; i++)
		{

			Level_Objectives[i].gameObject.SetActive(false);
			// Levels count from 1, so level 3 selects index 2. Each entry i is disabled before the
			// chosen entry is re-enabled, so only the chosen one ends up active. A Level of 0,
			// which GetInt returns for an unset key, gives index -1 and throws.
			Level_Objectives[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			Debug.Log(Level_Objectives[PlayerPrefs.GetInt("Level") - 1]+"+++");
		}
	
	}
}
