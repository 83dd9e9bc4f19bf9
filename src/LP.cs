using UnityEngine;

public class LP : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GlobalVariables.LP = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        GlobalVariables.LP = GetComponent<Transform>();
        // Once the ship is more than 15 units past the pad, it jumps 70 units ahead at a random
        // height between -5 and -1, so one pad object is reused for the whole run.
        if (GlobalVariables.RCS.position.x - GlobalVariables.LP.position.x > 15f)
        {
            GlobalVariables.LP.position = new Vector3(GlobalVariables.LP.position.x + 70f, Random.Range(-5f, -1f), 132);
        }
    }
}
