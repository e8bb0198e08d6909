/*
 * Persists a single flag, "FirstTime", which stays 0 until Show_Tutorial_FirstTime sets it to 1.
 * Already_Tutorial_FirstTime reports whether that flag is nonzero.
 */
using UnityEngine;

public class Tutorial_FirstTime : MonoBehaviour
{
    public static Tutorial_FirstTime instance;
    public int FT;


    public const string FirstTime = "FirstTime";

    // Start is called before the first frame update
    void Start()
    {
        // The singleton is set up in Start, so instance stays null while other scripts run their
        // Awake.
        MakeInstance();
        if(!PlayerPrefs.HasKey(FirstTime))
        {
            // A missing key already reads as 0, so this seed does not change what
            // Already_Tutorial_FirstTime returns.
            PlayerPrefs.SetInt(FirstTime, 0);
        }
    }

    void MakeInstance()
    {

        if(instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        
    }

    public bool Already_Tutorial_FirstTime()
    {
        if(PlayerPrefs.GetInt(FirstTime) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void Show_Tutorial_FirstTime()
    {
        PlayerPrefs.SetInt(FirstTime, 1);
    }
}
