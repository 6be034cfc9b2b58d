/*
 * On Start, sets the scene's ambient light intensity to 2.42 for this stadium.
 */
using UnityEngine;

public class satdium1Loaded : MonoBehaviour {													//Stadium 1 properties
    public Texture court512Texture;
    public Texture court1024texture;
    public GameObject ground;

    void Awake()
    {

        

    }

	// Use this for initialization
	void Start () 
	{
		RenderSettings.ambientIntensity = 2.42f;
		

        


    }

}
