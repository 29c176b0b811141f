using UnityEngine;

public class ParticleIgnoreTimeScale : MonoBehaviour
{
    double lastTime;
    ParticleSystem particle;

    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Advances by real time without restarting, so the particles keep playing while
        // Time.timeScale is 0 or slowed.
        particle.Simulate(Time.unscaledDeltaTime, true, false);
    }
}
