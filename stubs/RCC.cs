// Stand-in for the car-controller asset: the waypoint container that the checkpoint follows and the
// truck's controller, which drives nothing here (the host moves the truck).
using System.Collections.Generic;
using UnityEngine;

public class RCC_AIWaypointsContainer : MonoBehaviour {
	public List < Transform > waypoints = new List < Transform > ( ) ;
}

public class RCC_CarControllerV3 : MonoBehaviour {
}
