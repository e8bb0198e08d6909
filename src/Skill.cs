using UnityEngine;

/// <summary>
/// Counts the skill's beams that have hit an enemy or left the board.
/// </summary>
public class Skill : MonoBehaviour
{
    public static Skill instance;
    public int count;

    void Awake()
    {
        instance = this;
    }
}
