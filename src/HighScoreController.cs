/*
 * Keeps one persistent HighScoreController that ensures the HS PlayerPrefs key exists, reads and
 * writes it, and mirrors its value into _hs every frame.
 */
using UnityEngine;

public class HighScoreController : MonoBehaviour
{
    public static HighScoreController instance;

    public const string HS = "HS";

    public int _hs;

    private void Awake()
    {
        // On a first run this stores 0, so later reads find a saved value.
        if (!PlayerPrefs.HasKey(HS))
        {
            SetHSToDevice(0);
            Debug.Log("SetHSToDevice (0)");
        }
            
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(gameObject);
        
        MakeInstance();
    }

    void MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public int GetHSFromDevice()
    {
        return PlayerPrefs.GetInt(HS);
    }

    public void SetHSToDevice(int score)
    {
        PlayerPrefs.SetInt(HS, score);
    }

    private void Start()
    {
    }

    void Update()
    {
        _hs = PlayerPrefs.GetInt(HS);
    }
}
