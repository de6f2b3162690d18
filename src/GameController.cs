using UnityEngine;

public class GameController : MonoBehaviour
{
    // True once every passenger has left the bus; the drop-off point holds the bus until then.
    public bool BusEmpty;
}
