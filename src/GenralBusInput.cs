using UnityEngine;

public class GenralBusInput : MonoBehaviour
{
    // Set by BusStopAction while the bus is at a pickup or drop-off point.
    public bool atstop;
}
