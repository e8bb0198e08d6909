/*
 * Moves the beam along its x axis at speed per second, with direction 1 heading to negative x, and
 * destroys it beyond ±1500.
 */
using UnityEngine;

public class LaserBeam_Horizontal : MonoBehaviour
{
    public int direction;
    public float speed;

    void Update()
    {
        transform.Translate(Vector2.right * (-1) * direction * speed * Time.deltaTime);
        if (transform.localPosition.x >= 1500 || transform.localPosition.x <= -1500)
        {
            Destroy(gameObject);
        }
    }

}
