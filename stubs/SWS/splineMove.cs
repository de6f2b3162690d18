// Stand-in for Simple Waypoint System's path follower: it keeps whether it is paused and follows
// no path.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public bool paused;
		public void Pause (float pauseTime = 0f) { paused = true; }
		public void Resume () { paused = false; }
	}
}
