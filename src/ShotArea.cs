using UnityEngine;

/// <summary>
/// The area where the player's balls are caught at the end of a shot.
/// </summary>
public class ShotArea : MonoBehaviour
{
    public static ShotArea instance;
    public bool IsReadyCatch;

    void Awake()
    {
        instance = this;
    }
}
