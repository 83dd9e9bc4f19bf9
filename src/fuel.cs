using UnityEngine;

public class fuel : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        GlobalVariables.FuelTank = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Scales the gauge's height from 2.5 at full fuel down to 0 when empty.
        GlobalVariables.FuelTank.localScale = new Vector3(1, 2.5f * GlobalVariables.fuel/GlobalVariables.fuelStartMass, 1);
        // Shifts the gauge down by as much as it shrinks, 2.5 at empty, so its lower edge stays
        // near fixed.
        GlobalVariables.FuelTank.localPosition = new Vector3(-8.42f, -2.75f + (-2.5f *(GlobalVariables.fuelStartMass - GlobalVariables.fuel) / GlobalVariables.fuelStartMass), 10);
    }
}
