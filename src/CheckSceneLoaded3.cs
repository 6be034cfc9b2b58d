using UnityEngine;

/// <summary>
/// Placed in the third stadium scene; registers it once loaded and saves the unlock.
/// </summary>
public class CheckSceneLoaded3 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		RenderSettings.ambientIntensity = 5.5f;
		// Marks the third stadium as loaded; the save below stores this flag so it persists.
		gameManager.instance.checksceneloaded3 = 1;
		gameComponent.instance.stadium.Add(gameObject);
		gameManager.instance.stadium3 = gameObject;
		dataStorageInDeviceManager.instance.DataFromDevice(false); // false for Save Data && true for Update Data
	}
}
