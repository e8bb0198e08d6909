using UnityEngine;
using UnityEngine.UI;

public class CointText : MonoBehaviour
{

    public Text cointext;

    void Awake()
    {
        cointext = gameObject.GetComponent<Text>();

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The text is only updated while an object named "CoinController" exists in the scene.
        if (GameObject.Find("CoinController") != null)
        {
            cointext.text = CoinController.instance.GetCoinFromDevice().ToString();

        }

    }
}
