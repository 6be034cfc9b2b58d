using UnityEngine;

public class ShadowScript : MonoBehaviour {									//Shadow is generated in court based on ball height
    public GameObject shadow;
    public GameObject shadowPrefab;
    Vector3 shadowPos;

    // Use this for initialization
    void Start () {
        shadow = Instantiate(shadowPrefab);
        shadowPos = shadow.transform.position;

       // The shadow height is fixed just above the court; only x and z follow the ball.
       shadowPos.y = 0.1501f;
    }
	
	// Update is called once per frame
	void Update () {
        // Once the shadow is destroyed elsewhere, such as at the end of a tournament match, this
        // stops updating it.
        if(shadow != null)
        {
            shadowPos.x = transform.position.x;
            shadowPos.z = transform.position.z;
            shadow.transform.position = shadowPos;
        }
        
		
	}
}
