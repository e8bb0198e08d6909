using UnityEngine;

/// <summary>
/// Holds the turn count of the game in play; items slide down a row each time it rises.
/// </summary>
public class GamePlayController : MonoBehaviour
{
    public static GamePlayController instance;
    public int score_int;

    void Awake()
    {
        instance = this;
    }
}
