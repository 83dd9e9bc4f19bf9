using UnityEngine;

public class Camera2 : MonoBehaviour
{
    Transform camerapos;
    // Start is called before the first frame update
    void Start()
    {
        camerapos = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the ship only vertically, pinned at x = 5 and z = -10 so the ship never leaves
        // view on y.
        camerapos.position = new Vector3(5, GlobalVariables.RCS.position.y, -10);
    }
}
