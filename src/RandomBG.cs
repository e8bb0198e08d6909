using UnityEngine;
using UnityEngine.UI;
public class RandomBG : MonoBehaviour
{
    public Image BG;
    public Sprite sprite_01;
    public Sprite sprite_02;
    public Sprite sprite_03;
    private void Awake()
    {
        // Upper bound is exclusive for ints, so index is 0, 1 or 2, each equally likely.
        int index = Random.Range(0, 3);
        if(index == 0)
        {
            BG.sprite = sprite_01;
        } else if( index == 1)
        {
            BG.sprite = sprite_02;
        } else
        {
            BG.sprite = sprite_03;
        }
        
    }
}
