// Stand-in for the traffic car's path follower: the scripts only switch it off, so it does nothing here.
using UnityEngine;

public class Pathss : MonoBehaviour {
}
