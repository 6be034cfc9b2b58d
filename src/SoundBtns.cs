using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update are empty, so attaching this component has no effect.
/// </summary>
public class SoundBtns : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
