/*
 * Draws a texture each GUI pass, scaling AdsRect from a 480×320 layout to the screen.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AdsScript : MonoBehaviour {
	public Rect AdsRect;
	public Texture AdsImage;
    private float widthFactor;
    private float heightFactor;

	void Start () {
	
	}

	void OnGUI() {
        GUI.DrawTexture(ResolutionHelper(AdsRect), AdsImage);
    }

    Rect ResolutionHelper(Rect rect)
    {
        widthFactor = Screen.width / 480.0f;
        heightFactor = Screen.height / 320.0f;
        // At 960×640 both factors are 2, so (10,10,100,50) becomes (20,20,200,100).
        Rect resolution = new Rect(rect.x * widthFactor, rect.y * heightFactor, rect.width * widthFactor, rect.height * heightFactor);
        return resolution;
    }
}
