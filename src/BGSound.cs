/*
 * Keeps one sound controller alive across scene loads and stores a sound flag under the SoundState
 * PlayerPrefs key, 1 for on and 0 for off, set to 1 on first run. Awake applies the stored flag to
 * the global AudioListener volume, VolumeOn and VolumeOff change the volume and the flag together,
 * and StateOfSound reads the flag back.
 */
using UnityEngine;

public class BGSound : MonoBehaviour
{
    public static BGSound instance;
    public AudioSource BG;

    public const string SoundState = "SoundState";

    void Awake()
    {
        // Runs before the flag is read, so a copy that is being removed still applies the same
        // stored volume in this call.
        MakeInstance();
       
        if(!PlayerPrefs.HasKey(SoundState))
        {
            PlayerPrefs.SetInt(SoundState, 1);
        }

        if(PlayerPrefs.GetInt(SoundState) == 1)
        {
            AudioListener.volume = 1f;
        } else
        {
            AudioListener.volume = 0f;
        }
    }

    void Start()
    {
        BG = GetComponent<AudioSource>();
    }
    void MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // Any later copy removes its own GameObject, so the first instance remains the only
            // one.
            Destroy(gameObject);
        }
    }
    public bool StateOfSound()
    {
        if(PlayerPrefs.GetInt(SoundState) == 1)
        {
            return true;
        } else
        {
            return false;
        }
    }
    public void VolumeOn()
    {
        AudioListener.volume = 1f;
        PlayerPrefs.SetInt(SoundState, 1);
    }
    public void VolumeOff()
    {
        AudioListener.volume = 0f;
        PlayerPrefs.SetInt(SoundState, 0);
    }
}
