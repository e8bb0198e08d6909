/*
 * Stores which character is selected and which of 14 characters are unlocked, using PlayerPrefs
 * keys "CR" for the selected id and "CR1" to "CR14" for unlock flags, where 1 means unlocked and 0
 * means locked. Awake writes defaults only for keys that are missing, so existing saves are never
 * overwritten. SetCR and SetCR_Lock write to storage. Update copies the stored values into
 * ChooseID and IsUnlockCR every frame, so other scripts can read those fields instead of
 * PlayerPrefs.
 */
using UnityEngine;

public class CharacterSave : MonoBehaviour
{
    public int ChooseID;

    /// <summary>
    /// Slot i holds the flag stored under key "CR" + (i + 1), so slot 0 is CR1 and slot 13 is CR14.
    /// </summary>
    public bool[] IsUnlockCR = new bool[14];

    public static CharacterSave instance;

    public const string CR = "CR";
    public const string CR1 = "CR1";
    public const string CR2 = "CR2";
    public const string CR3 = "CR3";
    public const string CR4 = "CR4";
    public const string CR5 = "CR5";
    public const string CR6 = "CR6";
    public const string CR7 = "CR7";
    public const string CR8 = "CR8";
    public const string CR9 = "CR9";
    public const string CR10 = "CR10";
    public const string CR11 = "CR11";
    public const string CR12 = "CR12";
    public const string CR13 = "CR13";
    public const string CR14 = "CR14";

    private void Awake()
    {
        // Marking the object persistent comes before the duplicate check, and the rest of Awake
        // still runs on a copy that is being destroyed, because Unity only removes a destroyed
        // object at the end of the frame.
        DontDestroyOnLoad(this);

        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }

        // MakeInstance keeps whichever instance was assigned first, so a duplicate never replaces
        // it.
        MakeInstance();
        if (!PlayerPrefs.HasKey(CR))
        {
            // On a first run the selection defaults to character 1, and SetCR also sets ChooseID.
            SetCR(1);
            Debug.Log("SetCR (1)");
        }

        if (!PlayerPrefs.HasKey(CR1))
        {
            // Character 1 starts unlocked so that the default selection is always one the player
            // owns.
            PlayerPrefs.SetInt(CR1, 1);
            Debug.Log("CR1, 0");
        }
        if (!PlayerPrefs.HasKey(CR2))
        {
            PlayerPrefs.SetInt(CR2, 0);
            Debug.Log("CR2, 0");
        }
        if (!PlayerPrefs.HasKey(CR3))
        {
            PlayerPrefs.SetInt(CR3, 0);
            Debug.Log("CR3, 0");
        }
        if (!PlayerPrefs.HasKey(CR4))
        {
            PlayerPrefs.SetInt(CR4, 0);
            Debug.Log("CR4, 0");
        }
        if (!PlayerPrefs.HasKey(CR5))
        {
            PlayerPrefs.SetInt(CR5, 0);
            Debug.Log("CR5, 0");
        }
        if (!PlayerPrefs.HasKey(CR6))
        {
            PlayerPrefs.SetInt(CR6, 0);
            Debug.Log("CR6, 0");
        }
        if (!PlayerPrefs.HasKey(CR7))
        {
            PlayerPrefs.SetInt(CR7, 0);
            Debug.Log("CR7, 0");
        }
        if (!PlayerPrefs.HasKey(CR8))
        {
            PlayerPrefs.SetInt(CR8, 0);
            Debug.Log("CR8, 0");
        }
        if (!PlayerPrefs.HasKey(CR9))
        {            
            PlayerPrefs.SetInt(CR9, 0);
            Debug.Log("CR9, 0");
        }
        if (!PlayerPrefs.HasKey(CR10))
        {
            PlayerPrefs.SetInt(CR10, 0);
            Debug.Log("CR10, 0");
        }
        if (!PlayerPrefs.HasKey(CR11))
        {
            PlayerPrefs.SetInt(CR11, 0);
            Debug.Log("CR11, 0");
        }
        if (!PlayerPrefs.HasKey(CR12))
        {
            PlayerPrefs.SetInt(CR12, 0);
            Debug.Log("CR12, 0");
        }
        if (!PlayerPrefs.HasKey(CR13))
        {
            PlayerPrefs.SetInt(CR13, 0);
            Debug.Log("CR13, 0");
        }
        if (!PlayerPrefs.HasKey(CR14))
        {
            PlayerPrefs.SetInt(CR14, 0);
            Debug.Log("CR14, 0");
        }

    }

    private void MakeInstance()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    public int GetCR()
    {
        // Returns 0 when the key is absent, because that is PlayerPrefs.GetInt's default.
        return PlayerPrefs.GetInt(CR);
    }

    public void SetCR (int id)
    {
        PlayerPrefs.SetInt (CR, id);
        ChooseID = id;
    }

    /// <summary>
    /// The key is built by concatenation, for example id 3 gives "CR3". Ids outside 1 to 14 read
    /// keys that Awake never seeds and return 0, while id 0 reads the selection key "CR" itself.
    /// </summary>
    public int GetCR_Lock (int id)
    {
        return PlayerPrefs.GetInt (CR + id);
    }
    
    /// <summary>
    /// Only ever writes 1, so a character can be unlocked here but never locked again.
    /// </summary>
    public void SetCR_Lock(int id_unlock)
    {
        switch (id_unlock)
        {
            case 1:
                PlayerPrefs.SetInt(CR1, 1);
                break;
            case 2:
                PlayerPrefs.SetInt(CR2, 1);
                break;
            case 3:
                PlayerPrefs.SetInt(CR3, 1);
                break;
            case 4:
                PlayerPrefs.SetInt(CR4, 1);
                break;
            case 5:
                PlayerPrefs.SetInt(CR5, 1);
                break;
            case 6:
                PlayerPrefs.SetInt(CR6, 1);
                break;
            case 7:
                PlayerPrefs.SetInt(CR7, 1);
                break;
            case 8:
                PlayerPrefs.SetInt(CR8, 1);
                break;
            case 9:
                PlayerPrefs.SetInt(CR9, 1);
                break;
            case 10:
                PlayerPrefs.SetInt(CR10, 1);
                break;
            case 11:
                PlayerPrefs.SetInt(CR11, 1);
                break;
            case 12:
                PlayerPrefs.SetInt(CR12, 1);
                break;
            case 13:
                PlayerPrefs.SetInt(CR13, 1);
                break;
            case 14:
                PlayerPrefs.SetInt(CR14, 1);
                break;
            // Any id outside 1 to 14 unlocks character 1 instead.
            default:
                PlayerPrefs.SetInt(CR1, 1);
                break;
        }
    }
    

    // Start is called before the first frame update
    void Start()
    {
        
    }
    

    // Update is called once per frame
    void Update()
    {
        // Re-reading storage each frame picks up SetCR calls made through any instance.
        ChooseID = PlayerPrefs.GetInt(CR);
      
        for (int i= 0; i< 14; i++)
        {
            // Any nonzero stored value counts as unlocked.
            if (GetCR_Lock(i+1) != 0)
            {
                IsUnlockCR[i] = true;
            }
            else
            {
                IsUnlockCR[i] = false;

            }
        }
    }
    
}
