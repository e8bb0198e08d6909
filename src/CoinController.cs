/*
 * Keeps the coin balance in PlayerPrefs under "COIN" as a single persistent object. Every method
 * reads and writes storage directly, and _coin is only a copy of the stored balance that Update
 * refreshes each frame.
 */
using UnityEngine;

public class CoinController : MonoBehaviour
{
    public static CoinController instance;
    public const string COIN = "COIN";

    public int _coin;

    private void Awake()
    {

       
        _coin = PlayerPrefs.GetInt(COIN);
        MakeInstance();

    }

    void MakeInstance()
    {

        // The first instance survives scene loads, and any later copy destroys itself.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }


    }
    public int GetCoinFromDevice() //Xem 
    {
        return PlayerPrefs.GetInt(COIN);
    }
    public void SetCoinToDevice(int coin) //Đặt
    {
        PlayerPrefs.SetInt(COIN, coin);
    }
    public void AddCoinToDevice(int _number) //Cộng thêm vào
    {  
        PlayerPrefs.SetInt(COIN, (PlayerPrefs.GetInt(COIN) + _number));
    }
    public void MinusCoinToDevice(int _number)
    {  
        // Does no balance check, so the stored value can fall below zero.
        PlayerPrefs.SetInt(COIN, (PlayerPrefs.GetInt(COIN) - _number));
    }
    /// <summary>
    /// Charges a fixed 200 coins, but only when the character is still locked and the balance
    /// covers the price. For example, 250 becomes 50 and returns true, while 150 stays unchanged
    /// and returns false.
    /// </summary>
    public bool BuyCR(bool IsUnLook) //Mua
    {  
        if (IsUnLook == false)
        {
            if (PlayerPrefs.GetInt(COIN) >= (200))
            {
                PlayerPrefs.SetInt(COIN, (PlayerPrefs.GetInt(COIN) - 200));
                return true;
            }
        }
        return false;

    }
    public void AddCoinWatchVideo(int _number)
    {
        PlayerPrefs.SetInt(COIN, (PlayerPrefs.GetInt(COIN) + _number));
    }
    // Update is called once per frame
    void Update()
    {
        _coin = PlayerPrefs.GetInt(COIN);
        
        // Pressing Y grants 1000 coins through the same path as a video reward.
        if (Input.GetKeyDown(KeyCode.Y))
        {
           AddCoinWatchVideo(1000);
            print("yyyyy");
            print("加金币");
        }
        
    }
}
