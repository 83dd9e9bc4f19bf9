using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    Transform camerapos;
    GameObject pp;
    // Start is called before the first frame update
    void Start()
    {
        // "PP" must be active in the scene when this runs, since GameObject.Find skips inactive
        // objects.
        pp = GameObject.Find("PP");
        camerapos = GetComponent<Transform>();
        if (GlobalVariables.postp == true)
            { pp.active = true; }
        else { pp.active = false; }
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the ship 4 units left of screen centre so more of the course ahead is visible; y
        // stays fixed at 0.
        camerapos.position = new Vector3(GlobalVariables.RCS.position.x + 4, 0, -10);
    }
}
