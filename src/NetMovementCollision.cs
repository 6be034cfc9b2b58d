/*
 * Wobbles the net about its vertical axis after init(): 10 degrees per second one way for 0.7
 * seconds, then back for 0.3 seconds.
 */
using UnityEngine;

public class NetMovementCollision : MonoBehaviour						//Playing animation on net after ball hits the net
{

    Quaternion mqrotatiom;
    float timer;

    void Start()
    {
        mqrotatiom = transform.rotation;
        timer = 0;
    }
    void Update()
    {
        if (timer <= 0.7f)
        {

            transform.Rotate(new Vector3(0, 10 * Time.deltaTime, 0));
        }
        else if (timer > 0.7f && timer <= 1f)
        {
            transform.Rotate(new Vector3(0, -10 * Time.deltaTime, 0));

        }
        else if (timer > 1f)
        {
            // The forward 7 degrees minus the 3 degrees back leaves 4. This snap to the Start
            // rotation removes that drift, and it repeats every frame after one second.
            transform.rotation = mqrotatiom;
        }
        timer += Time.deltaTime;
    }
    public void init()
    {
        enabled = true;
        timer = 0;
    }

}
