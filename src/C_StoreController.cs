/*
 * Drives a twelve-slot character store screen. On start it reads lock and selection state from
 * CharacterSave, gives each unlocked slot's button its sprite at 0.6 scale, and moves the cover
 * object onto the chosen slot's button. Button handlers call Unlock with a slot number. For an
 * owned slot, Unlock selects it and loads the GamePlay scene; for any other slot, it asks
 * CoinController to buy it and, on success, records it as unlocked and selected. StartInt is rerun
 * after every change, so the per-slot flags, button images and cover position follow the saved
 * state, while the A key and BackButton both return to HomeScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class C_StoreController : MonoBehaviour
{
    /// <summary>
    /// Slot buttons in slot order: CRn stands for slot n in StartInt, Unlock and ChangePosChoose,
    /// so swapping them in the inspector changes which button gets which sprite and where the cover
    /// lands.
    /// </summary>
    public Button CR1, CR2, CR3, CR4, CR5, CR6, CR7, CR8, CR9, CR10, CR11, CR12;
    /// <summary>
    /// Slot 1 counts as owned by default even before any save is read, so Unlock(1) selects it
    /// straight away instead of attempting a purchase.
    /// </summary>
    public bool CR1_bool = true;
    /// <summary>
    /// Ownership flags for slots 2 to 12, false until StartInt finds a nonzero lock value for the
    /// slot; nothing in this class ever sets a flag back to false.
    /// </summary>
    public bool CR2_bool, CR3_bool, CR4_bool, CR5_bool, CR6_bool, CR7_bool, CR8_bool, CR9_bool, CR10_bool, CR11_bool, CR12_bool;
    /// <summary>
    /// Marker that ChangePosChoose places over the selected slot's button.
    /// </summary>
    public GameObject cover;
    /// <summary>
    /// Selected slot number, loaded from CharacterSave.GetCR in StartInt; it stays 1 when no
    /// CharacterSave instance exists.
    /// </summary>
    public int ChooseID = 1;
    /// <summary>
    /// Owned-slot sprites indexed from zero: slot n uses cr[n - 1], so the array needs at least as
    /// many entries as the highest unlocked slot, twelve when all are unlocked.
    /// </summary>
    public Sprite[] cr;
    public Sprite unlock;


    /// <summary>
    /// Builds the store view once when the scene starts; if CharacterSave.instance does not exist
    /// yet, the buttons keep their inspector look.
    /// </summary>
    private void Start()
    {
        StartInt();
    }

    /// <summary>
    /// Polled every frame so the A key works as a keyboard shortcut for BackButton.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            SceneManager.LoadScene("HomeScreen");
        }
    }

    /// <summary>
    /// UI handler with the same effect as the A key in Update; it leaves saved store state
    /// untouched.
    /// </summary>
    public void BackButton()
    {
        SceneManager.LoadScene("HomeScreen");
    }

    /// <summary>
    /// Hook for a UI button that hands off to the shared UnityAds instance and changes no store
    /// state itself.
    /// </summary>
    public void ShowAd()
    {
        UnityAds.instance.ShowRewardedVideo();
    }

    /// <summary>
    /// Syncs the view with saved state and can be rerun any number of times, because each pass only
    /// turns flags on and reapplies the same sprite and scale, so owned slots stay as they are. The
    /// whole pass is skipped when CharacterSave.instance is null, leaving flags, buttons, ChooseID
    /// and the cover unchanged.
    /// </summary>
    public void StartInt()
    {
        if(CharacterSave.instance != null)
        {
            // A lock value of 0 is treated as not owned; any other value marks slot 1 as owned,
            // gives its button cr[0] and shrinks it to 0.6 of its size.
            if(CharacterSave.instance.GetCR_Lock(1) != 0)
            {
                CR1_bool = true;
                CR1.GetComponent<Image>().sprite = cr[0];
                CR1.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(2) != 0)
            {
                CR2_bool = true;
                CR2.GetComponent<Image>().sprite = cr[1];
                CR2.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(3) != 0)
            {
                CR3_bool = true;
                CR3.GetComponent<Image>().sprite = cr[2];
                CR3.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(4) != 0)
            {
                CR4_bool = true;
                CR4.GetComponent<Image>().sprite = cr[3];
                CR4.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(5) != 0)
            {
                CR5_bool = true;
                CR5.GetComponent<Image>().sprite = cr[4];
                CR5.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(6) != 0)
            {
                CR6_bool = true;
                CR6.GetComponent<Image>().sprite = cr[5];
                CR6.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(7) != 0)
            {
                CR7_bool = true;
                CR7.GetComponent<Image>().sprite = cr[6];
                CR7.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(8) != 0)
            {
                CR8_bool = true;
                CR8.GetComponent<Image>().sprite = cr[7];
                CR8.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(9) != 0)
            {
                CR9_bool = true;
                CR9.GetComponent<Image>().sprite = cr[8];
                CR9.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(10) != 0)
            {
                CR10_bool = true;
                CR10.GetComponent<Image>().sprite = cr[9];
                CR10.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(11) != 0)
            {
                CR11_bool = true;
                CR11.GetComponent<Image>().sprite = cr[10];
                CR11.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            if (CharacterSave.instance.GetCR_Lock(12) != 0)
            {
                CR12_bool = true;
                CR12.GetComponent<Image>().sprite = cr[11];
                CR12.GetComponent<RectTransform>().localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            // The selection is read after the ownership pass and the cover is moved onto it; a
            // saved id outside 1 to 12 puts the cover on slot 1.
            ChooseID = CharacterSave.instance.GetCR();
            ChangePosChoose(ChooseID);

        }
    }

    /// <summary>
    /// Button entry point for slot id. For an owned slot it saves the slot as selected, refreshes
    /// the view and loads GamePlay. For an unowned slot it asks CoinController.BuyCR, and only when
    /// that returns true does it store the unlock and the selection, then calls StartInt so the new
    /// sprite and cover show; the store stays open, so a second press is needed to play. Example:
    /// Unlock(3) with CR3_bool false and a successful buy leaves CR3_bool true and ChooseID 3.
    /// </summary>
    public void Unlock(int id)
    {
        switch (id)
        {
            case 1:
                if(CR1_bool)
                {
                    CharacterSave.instance.SetCR(1);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    // This branch runs only when the flag is false, so BuyCR always receives false
                    // here.
                    if(CoinController.instance.BuyCR(CR1_bool))
                    {
                        // Both the unlock and the selection are saved before StartInt, so the
                        // refresh reads them back and updates CR1_bool, the sprite and the cover
                        // in one pass.
                        CharacterSave.instance.SetCR_Lock(1);
                        CharacterSave.instance.SetCR(1);
                        StartInt();
                    }
                }
                break;

            case 2:
                // Cases 2 to 12 repeat case 1 with their own flag, button and slot number.
                if (CR2_bool)
                {
                    CharacterSave.instance.SetCR(2);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR2_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(2);
                        CharacterSave.instance.SetCR(2);
                        StartInt();
                    }
                }
                break;

            case 3:
                if (CR3_bool)
                {
                    CharacterSave.instance.SetCR(3);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR3_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(3);
                        CharacterSave.instance.SetCR(3);
                        StartInt();
                    }
                }
                break;

            case 4:
                if (CR4_bool)
                {
                    CharacterSave.instance.SetCR(4);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR4_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(4);
                        CharacterSave.instance.SetCR(4);
                        StartInt();
                    }
                }
                break;

            case 5:
                if (CR5_bool)
                {
                    CharacterSave.instance.SetCR(5);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR5_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(5);
                        CharacterSave.instance.SetCR(5);
                        StartInt();
                    }
                }
                break;

            case 6:
                if (CR6_bool)
                {
                    CharacterSave.instance.SetCR(6);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR6_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(6);
                        CharacterSave.instance.SetCR(6);
                        StartInt();
                    }
                }
                break;

            case 7:
                if (CR7_bool)
                {
                    CharacterSave.instance.SetCR(7);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR7_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(7);
                        CharacterSave.instance.SetCR(7);
                        StartInt();
                    }
                }
                break;

            case 8:
                if (CR8_bool)
                {
                    CharacterSave.instance.SetCR(8);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR8_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(8);
                        CharacterSave.instance.SetCR(8);
                        StartInt();
                    }
                }
                break;

            case 9:
                if (CR9_bool)
                {
                    CharacterSave.instance.SetCR(9);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR9_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(9);
                        CharacterSave.instance.SetCR(9);
                        StartInt();
                    }
                }
                break;

            case 10:
                if (CR10_bool)
                {
                    CharacterSave.instance.SetCR(10);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR10_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(10);
                        CharacterSave.instance.SetCR(10);
                        StartInt();
                    }
                }
                break;

            case 11:
                if (CR11_bool)
                {
                    CharacterSave.instance.SetCR(11);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR11_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(11);
                        CharacterSave.instance.SetCR(11);
                        StartInt();
                    }
                }
                break;

            case 12:
                if (CR12_bool)
                {
                    CharacterSave.instance.SetCR(12);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR12_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(12);
                        CharacterSave.instance.SetCR(12);
                        StartInt();
                    }
                }
                break;

            // Any id outside 1 to 12, such as 0 or 13, is handled exactly like slot 1.
            default:
                if (CR1_bool)
                {
                    CharacterSave.instance.SetCR(1);
                    StartInt();
                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    if (CoinController.instance.BuyCR(CR1_bool))
                    {
                        CharacterSave.instance.SetCR_Lock(1);
                        CharacterSave.instance.SetCR(1);
                        StartInt();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Moves the cover to the world position of slot id's button; StartInt calls it after every
    /// refresh, so the cover follows each saved selection.
    /// </summary>
    public void ChangePosChoose(int id)
    {
        switch(id)
        {
            case 1:
                cover.transform.position = CR1.transform.position;
                break;

            case 2:
                cover.transform.position = CR2.transform.position;
                break;

            case 3:
                cover.transform.position = CR3.transform.position;
                break;

            case 4:
                cover.transform.position = CR4.transform.position;
                break;

            case 5:
                cover.transform.position = CR5.transform.position;
                break;

            case 6:
                cover.transform.position = CR6.transform.position;
                break;

            case 7:
                cover.transform.position = CR7.transform.position;
                break;

            case 8:
                cover.transform.position = CR8.transform.position;
                break;

            case 9:
                cover.transform.position = CR9.transform.position;
                break;

            case 10:
                cover.transform.position = CR10.transform.position;
                break;

            case 11:
                cover.transform.position = CR11.transform.position;
                break;

            case 12:
                cover.transform.position = CR12.transform.position;
                break;

            // Unknown ids fall back to slot 1's button, matching the default case in Unlock.
            default:
                cover.transform.position = CR1.transform.position;
                break;
        }
    }
}
