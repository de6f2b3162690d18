using UnityEngine;

// The on-screen steering wheel; enabled while the player steers with it.
public class SteeringWhele : MonoBehaviour
{
}
