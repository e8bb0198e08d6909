/*
 * Handles one board item. When an object tagged Clone touches it, the item's own tag picks the
 * effect: add a clone, add a coin, spawn a burst, fire two laser beams, or only play a sound. Each
 * rise in the score moves the item down one row of 130 units, at up to 5 units per frame. Items
 * flagged isDestroyNextTurn are destroyed at the next rise instead. Touching DeadLine destroys any
 * item.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public AudioClip _Sound_Effect;
    public GameObject _PS_Effect;
    private int lastScore;
    private bool isDownY;
    public bool isDestroyNextTurn = false;

    Vector3 downTarget;
    RectTransform rectTransform;


    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        // Set one below the current score so the first Update sees a rise and moves a new item
        // down straight away; with a score of 4, lastScore is 3, the item drops a row, and
        // lastScore becomes 4.
        lastScore = GamePlayController.instance.score_int - 1;
    }

    void Update()
    {
        downYEveryTurn();
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
         
        if (target.tag == "DeadLine")
        {
            // Destruction waits for the end of the frame, so the tag checks below still run in
            // this call.
            Destroy(gameObject);
        }

        if (this.gameObject.tag == "IncreaseBall")
        {
            if (target.tag == "Clone")
            {
                Player.instance.temp_numberclone = Player.instance.temp_numberclone + 1;
                AudioSource.PlayClipAtPoint(_Sound_Effect, transform.position);
                Destroy(gameObject);
            }
        }

        if (this.gameObject.tag == "Coin")
        {
            if (target.tag == "Clone")
            {
                // The coin is still removed and its sound played when there is no CoinController.
                if(CoinController.instance != null)
                {
                    CoinController.instance.AddCoinToDevice(1);
                }
                AudioSource.PlayClipAtPoint(_Sound_Effect, transform.position);
                Destroy(gameObject);
            }
        }

        if (this.gameObject.tag == "BoomItem")
        {

            if (target.tag == "Clone")
            {
                // The burst is parented to IBAC.instance.item_group, so it is not removed along
                // with this item.
                Instantiate(_PS_Effect, transform.position, Quaternion.identity, IBAC.instance.item_group);
                AudioSource.PlayClipAtPoint(_Sound_Effect, transform.position);
                
                Destroy(gameObject);
            }
        }

        if (this.gameObject.tag == "LaserItem_Horizontal")
        {
            if (target.tag == "Clone")
            {
                GameObject beam_right = Instantiate(_PS_Effect);
                beam_right.transform.SetParent(IBAC.instance.item_group);
                beam_right.transform.localScale = new Vector3(1f, 1f, 1f);
                // Starts at local x 1000 on the item's own local y; LaserBeam_Horizontal moves by
                // -direction, so direction 1 travels toward negative x and is destroyed at -1500.
                beam_right.transform.localPosition = new Vector3(1000, this.transform.localPosition.y, this.transform.localPosition.z);
                beam_right.transform.localRotation = Quaternion.identity;
                beam_right.GetComponent<LaserBeam_Horizontal>().direction = 1;

                GameObject beam_left = Instantiate(_PS_Effect);
                beam_left.transform.SetParent(IBAC.instance.item_group);
                beam_left.transform.localScale = new Vector3(1f, 1f, 1f);
                // Mirror of the right beam: it starts at -1000, and direction -1 moves it toward
                // positive x.
                beam_left.transform.localPosition = new Vector3(-1000, this.transform.localPosition.y, this.transform.localPosition.z);
                beam_left.transform.localRotation = Quaternion.identity;
                beam_left.GetComponent<LaserBeam_Horizontal>().direction = -1;

                AudioSource.PlayClipAtPoint(_Sound_Effect, transform.position);
     
                // The item is not destroyed now, so it stays on the board and can fire again when
                // touched, until the next score rise destroys it.
                isDestroyNextTurn = true;
            }
        }

        if (this.gameObject.tag == "LaserItem_Vertical")
        {
            if (target.tag == "Clone")
            {
                GameObject beam_top = Instantiate(_PS_Effect);
                beam_top.transform.SetParent(IBAC.instance.item_group);
                beam_top.transform.localScale = new Vector3(1f, 1f, 1f);
                // Starts at local y 1200 in the item's column; LaserBeam_Vertical moves by
                // -direction, so direction 1 travels downward and is destroyed at -2000.
                beam_top.transform.localPosition = new Vector3(this.transform.localPosition.x, 1200, this.transform.localPosition.z);
                beam_top.transform.localRotation = Quaternion.identity;
                beam_top.GetComponent<LaserBeam_Vertical>().direction = 1;

                GameObject beam_bottom = Instantiate(_PS_Effect);
                beam_bottom.transform.SetParent(IBAC.instance.item_group);
                beam_bottom.transform.localScale = new Vector3(1f, 1f, 1f);
                beam_bottom.transform.localPosition = new Vector3(this.transform.localPosition.x, -1200, this.transform.localPosition.z);
                beam_bottom.transform.localRotation = Quaternion.identity;
                beam_bottom.GetComponent<LaserBeam_Vertical>().direction = -1;

                AudioSource.PlayClipAtPoint(_Sound_Effect, transform.position);

                isDestroyNextTurn = true;
            }
        }

        if (this.gameObject.tag == "BounceItem")
        {
            if (target.tag == "Clone")
            {

                AudioSource.PlayClipAtPoint(_Sound_Effect, transform.position);

                // Only the sound is played here; like the lasers, the item is removed at the next
                // score rise.
                isDestroyNextTurn = true;
            }
        }
    }

    void downYEveryTurn()
    {

        // Fires once per score increase: lastScore catches up to score_int, so a jump of several
        // points still moves only one row of 130.
        if(lastScore < GamePlayController.instance.score_int)
        {
            if(isDestroyNextTurn == true)
            {
                Destroy(gameObject);
            }
            // The target is taken from the current position and not from any earlier target, so a
            // rise during a move shifts it from where it is: at y 250, on the way to 170, a new
            // rise sets the target to 120.
            downTarget = new Vector3(rectTransform.localPosition.x,
                rectTransform.localPosition.y - 130,
                rectTransform.localPosition.z);
            isDownY = true;
            lastScore = GamePlayController.instance.score_int;
        }

        if (isDownY == true)
        {
            rectTransform.localPosition
                = Vector3.MoveTowards(rectTransform.localPosition, downTarget, 5f);
            // Exact comparison works because MoveTowards returns the target itself once it is
            // within 5 units.
            if (rectTransform.localPosition.y == downTarget.y){
                isDownY = false;
            }
        }
    }


}
