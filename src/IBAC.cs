using UnityEngine;

/// <summary>
/// Owns the board's item group, under which items and their effects are placed.
/// </summary>
public class IBAC : MonoBehaviour
{
    public static IBAC instance;
    public Transform item_group;

    void Awake()
    {
        instance = this;
    }
}
