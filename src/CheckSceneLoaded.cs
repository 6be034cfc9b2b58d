using UnityEngine;

/// <summary>
/// Placed in the second stadium scene; registers it once loaded and saves the unlock.
/// </summary>
public class CheckSceneLoaded : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		RenderSettings.ambientIntensity = 4.0f;
		// Marks the second stadium as loaded; the save below stores this flag so it persists.
		gameManager.instance.checksceneloaded2 = 1;
		gameComponent.instance.stadium.Add(gameObject);
		gameManager.instance.stadium2 = gameObject;
		dataStorageInDeviceManager.instance.DataFromDevice(false); // false for Save Data && true for Update Data
	}
}
