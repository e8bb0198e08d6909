using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shooter at the bottom of the board: its ball count, its picture and whether it is called back.
/// </summary>
public class Player : MonoBehaviour
{
    public static Player instance;
    public int temp_numberclone;
    public Image image;
    public bool isCallBack;

    void Awake()
    {
        instance = this;
    }
}
