/*
 * Drives a mute button. Start copies the stored sound flag from BGSound into a local SoundState
 * and shows the matching sprite. Each func_ModifyVolume call flips SoundState and the sprite and
 * tells BGSound to switch. With no BGSound instance, nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;
public class MuteVolume : MonoBehaviour
{
    public Image btn_volume;
    public Sprite VolumeOn;
    public Sprite VolumeOff;

    private bool SoundState = true;

    void Start()
    {
        if (BGSound.instance != null)
        {
            if(BGSound.instance.StateOfSound() == true)
            {
                SoundState = true;
                btn_volume.sprite = VolumeOn;
            } else
            {
                SoundState = false;
                btn_volume.sprite = VolumeOff;
            }
        }

      
    }
    public void func_ModifyVolume()
    {
        if (BGSound.instance != null)
        {
            // Flips the local copy and does not re-read PlayerPrefs, so it depends on Start having
            // synced the two.
            if (SoundState == true)
            {
                SoundState = false;
                btn_volume.sprite = VolumeOff;
                BGSound.instance.VolumeOff();

            }
            else
            {
                SoundState = true;
                btn_volume.sprite = VolumeOn;
                BGSound.instance.VolumeOn();
            }
        }
    }
}
