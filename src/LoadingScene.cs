/*
 * Holds the loading view for four seconds, then loads the gameplay scene, and stretches its width
 * to the screen's aspect ratio.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	  StartCoroutine(StartGame());
      // Multiplying by 1f forces float division. At 1920 by 1080 the x scale grows by about 1.78,
      // where integer division would give 1.
      transform.localScale = new Vector3(transform.localScale.x * (Screen.width /(1f * Screen.height)) , 
                                         transform.localScale.y , 
                                         transform.localScale.z);

	}

    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(4);
        
        Application.LoadLevel("Tennis Gameplay");
    }
	
}
