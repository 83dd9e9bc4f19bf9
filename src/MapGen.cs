/*
 * Recycles an obstacle: once the lander is more than 7 units past it, the obstacle jumps ahead to
 * a random height.
 */
using UnityEngine;

public class MapGen : MonoBehaviour
{
    public Transform location;
    
    void Start()
    {
        location = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalVariables.RCS.position.x - location.position.x > 7f)
        {
            // When GlobalVariables.LP lies 6 to 33 units ahead, the jump doubles to 48 so the
            // obstacle clears that area.
            if (GlobalVariables.LP.position.x - location.position.x > 6f && GlobalVariables.LP.position.x - location.position.x < 33f)
                location.position = new Vector3(location.position.x + 48, Random.Range(0f, 7.5f), 338);
            else
                location.position = new Vector3(location.position.x + 24, Random.Range(0f, 7.5f), 338);
        }
    }
}
