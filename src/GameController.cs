using UnityEngine;

public class GameController : MonoBehaviour {
	public GameObject NextObjective_Message;
	public GameObject LevelCompleted_Dialogue;
	public GameObject LevelFailed_Dialogue;
	public GameObject TimesUp_Dialogue;

	void NextObjective_Message_Display()
	{
		NextObjective_Message.SetActive(true);
	}

	// Each end of the level pauses the game; Timer.Start sets the time scale back on the next level.
	void LevelCompleted()
	{
		LevelCompleted_Dialogue.SetActive(true);
		Time.timeScale = 0;
	}

	void LevelFailed()
	{
		LevelFailed_Dialogue.SetActive(true);
		Time.timeScale = 0;
	}

	void TimesUp()
	{
		TimesUp_Dialogue.SetActive(true);
		Time.timeScale = 0;
	}
}
