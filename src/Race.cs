using UnityEngine;

public class Race : MonoBehaviour {
	public VehicleControl pickuptruck;

	// Use this for initialization
	void Start () {
		// This throws a NullReferenceException if pickuptruck is left unassigned in the inspector.
		pickuptruck.GetComponent<VehicleControl> (); 
	
	}
}
