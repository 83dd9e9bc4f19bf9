/*
 * Shifts this object by a share of the main camera's motion each frame, so it scrolls slower than
 * the foreground.
 */
using UnityEngine;

public class paralax : MonoBehaviour
{
    /// <summary>
    /// At 0.95 the object follows 95% of the camera's motion, so on screen it scrolls at 5%.
    /// </summary>
    public float prlxcfcnt = 0.95f;
    private Transform cameraTransform;
    private Vector3 lastCameraPosition;

    void Start()
    {
        cameraTransform = Camera.main.transform;
        lastCameraPosition = cameraTransform.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        Vector3 deltaMovement = cameraTransform.position - lastCameraPosition;
        transform.position += deltaMovement * prlxcfcnt;
        lastCameraPosition = cameraTransform.position;  
    }
}
