using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pulses the Image's alpha back and forth between minAlpha and maxAlpha.
/// </summary>
public class texturePingPong : MonoBehaviour
{

/// <summary>
/// A per-frame step, not per second, so the pulse speed depends on frame rate.
/// </summary>
public float changeSpeed; // Speed at which to change the alpha
 public float minAlpha; // set these values depending on how transparent you want the fade to be
 public float maxAlpha;
 private float targetAlpha; // The value we are aiming for
 
 void Start()
 {
     targetAlpha = maxAlpha; // initalize the target alpha
 }
 
 void Update()
 {
     // if we have essentially reached our target alpha flip another target alpha
     if (Mathf.Approximately(GetComponent<Image>().color.a, minAlpha))
     {
         targetAlpha = maxAlpha;
     }
     else if (Mathf.Approximately(GetComponent<Image>().color.a, maxAlpha))//else if we have reached our target alpha flip back another target alpha so its ping ponging between the two
     {
         targetAlpha = minAlpha;
     }
     //put all change to the renderer color in the update function
     GetComponent<Image>().color = new Color(GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, Mathf.MoveTowards(GetComponent<Image>().color.a, targetAlpha, changeSpeed));
   }

}
