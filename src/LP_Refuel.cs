using UnityEngine;

public class LP_Refuel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Refuels one unit per second while the lander rests on the pad, the same rate the engine
    /// burns it; it can overshoot fuelStartMass by up to one frame's worth.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Lander")
            if (GlobalVariables.fuel < GlobalVariables.fuelStartMass)
                GlobalVariables.fuel += Time.deltaTime;
    }
}
