/*
 * Moves the beam along its y axis at speed per second, with direction 1 heading down, and destroys
 * it beyond ±2000.
 */
using UnityEngine;

public class LaserBeam_Vertical : MonoBehaviour
{
    public int direction;
    public float speed;

    void Update()
    {
        transform.Translate(Vector2.up * (-1) * direction * speed * Time.deltaTime);
        if (transform.localPosition.y >= 2000 || transform.localPosition.y <= -2000)
        {
            Destroy(gameObject);
        }
    }
}
