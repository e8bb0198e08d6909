/*
 * Moves a beam along its y axis, with direction -1 heading up, and counts it once in
 * Skill.instance.count when it hits an Enemy or reaches local y 1200, then destroys it. When the
 * shared count reaches 7, the player's image is shown and the Player and ShotArea flags are set.
 */
using UnityEngine;

public class LaserBeam_Skill01 : MonoBehaviour
{
    public int direction;
    public float speed;
    private bool counted;

    void Update()
    {
        transform.Translate(Vector2.up * (-1) * direction * speed * Time.deltaTime);
        if (transform.localPosition.y >= 1200)
        {
            CheckSkillCount();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            CheckSkillCount();
        }
    }

    void CheckSkillCount()
    {
        // Destroy waits for the frame's end, so a second hit or the top bound may still come.
        if (counted)
        {
            return;
        }
        counted = true;
        Skill.instance.count++;
        // Uses >= rather than ==, so beams counted after the seventh set the same flags again.
        if (Skill.instance.count >= 7)
        {
            Player.instance.image.enabled = true;
            Player.instance.isCallBack = true;
            ShotArea.instance.IsReadyCatch = true;
        }
        Destroy(gameObject);
    }
}
