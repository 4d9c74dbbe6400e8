// Stand-in for the car's driving controller: the scripts only switch it off, so it does nothing here.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
}
