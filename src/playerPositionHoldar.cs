using UnityEngine;

public class playerPositionHoldar : MonoBehaviour
{
    // Set when the player moves on to the next level.
    public bool Next_Level;
}
