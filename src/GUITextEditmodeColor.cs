using UnityEngine;

[ExecuteInEditMode]
public class GUITextEditModeColor : MonoBehaviour {

    public Color _TextColor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Runs in edit mode too. It sets the font's material colour, which every Text using that
        // font shares.
        gameObject.GetComponent<UnityEngine.UI.Text>().font.material.color = _TextColor;
	}
}
