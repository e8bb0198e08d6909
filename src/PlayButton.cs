using UnityEngine;

public class PlayButton : MonoBehaviour
{
    public LineRenderer Line_Left;
    public LineRenderer Line_Right;

    public Transform TopLeft;
    public Transform TopRight;
    public Transform BotLeft;
    public Transform BotRight;


    // Update is called once per frame
    void Update()
    {
        // The endpoints are copied every frame so the lines follow the corners. Each LineRenderer
        // needs at least two positions.
        Line_Left.SetPosition(0, TopLeft.position); //Thiết lập điểm gốc
        Line_Left.SetPosition(1, BotLeft.position);//Thiết lập điểm cuối

        Line_Right.SetPosition(0, TopRight.position);
        Line_Right.SetPosition(1, BotRight.position);
    }
}
