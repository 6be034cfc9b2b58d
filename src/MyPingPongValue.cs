/*
 * Pulses the alpha of this object's UI Text material between minAlpha and maxAlpha, after Start
 * has tinted it red.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyPingPongValue : MonoBehaviour
{
    public float changeSpeed;
    public float minAlpha;
    public float maxAlpha;
    float targetAlpha;

    void Start()
    {
        targetAlpha = maxAlpha;
        GetComponent<Text>().material.color = Color.red;
    }

    void Update()
    {
        Material textMaterial = GetComponent<Text>().material;
        Color current = textMaterial.color;

        if (Mathf.Approximately(current.a, minAlpha))
        {
            targetAlpha = maxAlpha;
        }
        else if (Mathf.Approximately(current.a, maxAlpha))
        {
            targetAlpha = minAlpha;
        }

        // MoveTowards lands exactly on the target, which lets Approximately flip the direction.
        // changeSpeed is per frame, so 0.02 crosses from 0 to 1 in 50 frames.
        textMaterial.color = new Color(current.r, current.g, current.b, Mathf.MoveTowards(current.a, targetAlpha, changeSpeed));
    }
}
