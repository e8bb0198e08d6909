using UnityEngine;

public class FixBGWithCanvas : MonoBehaviour
{
    public GameObject BG916;
    public GameObject BG34;
    public float sizeBG;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // For 9:16 portrait, 1080/1920 = 0.5625 falls in the range and shows BG916. Any other
        // shape, such as 3:4 = 0.75, shows BG34.
        sizeBG = (float)Screen.width / Screen.height;
        if (sizeBG < 0.6f && sizeBG >= 0.55f)
        {
            BG34.SetActive(false);
            BG916.SetActive(true);
        }
        else
        {
            BG34.SetActive(true);
            BG916.SetActive(false);
        }

    }
}
