/*
 * Drives the engine flame particles and sound from the up arrow: a press starts both and a release
 * stops them. Both are forced off while the lander is dead or out of fuel.
 */
using UnityEngine;

public class particles : MonoBehaviour
{
    ParticleSystem engineEffect;
    AudioSource engineSound;
    // Start is called before the first frame update
    void Start()
    {
        engineEffect = GetComponent<ParticleSystem>();
        // Stopped at start, so the flame appears only after a key press.
        engineEffect.Stop();
        engineSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalVariables.isdead == false)
        {
            if (GlobalVariables.fuel > 0f)
            {
                // These checks react only to press and release edges, so after a stop the effect
                // returns only on a fresh press.
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    engineEffect.Play();
                    engineSound.mute = false;
                }
                if (Input.GetKeyUp(KeyCode.UpArrow))
                {
                    engineEffect.Stop();
                    engineSound.mute = true;
                }
            }
            else
            {
                engineEffect.Stop();
                engineSound.mute = true;
            }
        } else
        {
            engineEffect.Stop();
            engineSound.mute = true;
        }
    }
}
