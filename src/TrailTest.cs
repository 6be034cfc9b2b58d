/*
 * Makes this object follow the pointer ten units in front of the main camera and turns its trail
 * on at press. On release it stops updating and destroys itself one second later.
 */
using UnityEngine;

public class TrailTest : MonoBehaviour
{
    Ray ray;
    Transform myTransform;
    Transform mainCamera;
    TrailRenderer trail;

    // Generic start function
    void Start()
    {
        myTransform = transform;
        mainCamera = Camera.main.transform;
        trail = GetComponent<TrailRenderer>();
    }

    // Generic update function
    void Update()
    {
        if (Input.GetMouseButtonDown(0)) // At the start of a touch
        {
            ray = mainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            myTransform.position = ray.GetPoint(10);
            trail.enabled = true;
        }
        if (Input.GetMouseButton(0))
        {
            ray = mainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            myTransform.position = ray.GetPoint(10);
        }
        if (Input.GetMouseButtonUp(0)) // At the end of a touch
        {
            // Disabling only this script freezes the object in place for that second.
            enabled = false;
            Destroy(gameObject, 1);
        }
    }
}
