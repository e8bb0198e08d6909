/*
 * Advances the attached particle system, including its children, by real time while timeScale is
 * below 0.01.
 */
using UnityEngine;
public class UnScaleTimeParticleSystem : MonoBehaviour
{
    ParticleSystem explosion;
    void Start()
    {
        explosion = GetComponent<ParticleSystem>();
    }
    void Update()
    {
        if (Time.timeScale < 0.01f)
            explosion.Simulate(Time.unscaledDeltaTime, true, false);
    }
}
