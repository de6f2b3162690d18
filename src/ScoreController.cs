using UnityEngine;

public class ScoreController : MonoBehaviour
{
    // The score of the level being played, and the total cash shown on the menus.
    public static int score;
    public static int totalScore;
}
