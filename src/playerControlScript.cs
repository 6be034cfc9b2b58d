/*
 * Keeps the player's stamina, speed and power on a 0–100 scale and drains them per shot by
 * formulas that subtract gameManager's shop values. Both drains write stamina/100 to the bar on
 * the stamina object's first child, and playerStaminaInitial resets all three to 100.
 */
using UnityEngine;

public class playerControlScript : MonoBehaviour {											//Player speed controll

    public Vector3 playerPosition;


    public float playerstaminaReducingFactor; //Stamina reduce factor
    public float shopStaminaValue, shopSpeedValue, shopPowerValue;

    public static playerControlScript instance;

    public float Playerstamina;
    public float playerSpeed;
    public float playerPower;
    public GameObject playerStaminObj;
    public GameObject PlayerStaminaEmptyBar;
    ProgrssbarScript progressScr;
    
    gameManager mgameManager;


    void Awake()
    {
        instance = this;
        // This needs the bar on the first child of playerStaminObj and gameManager on this same
        // object.
        progressScr = playerStaminObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript;
        mgameManager = gameObject.GetComponent("gameManager") as gameManager;
    }

    //player's stamina

    public void playerStamina(Vector3 playerhitposition,float speedMagnitude,float calculatedPower)
    {
        // Example: a factor of 10, no shop power or speed and a stamina bar value of 2 give 8,
        // which removes 0.08 stamina.
        float temp = (playerstaminaReducingFactor + shopPowerValue + shopSpeedValue) - mgameManager.ShopPlayerStaminaBarValue;
        Playerstamina -= temp / 100;
        Playerstamina -= calculatedPower / 100;
        // A shop bar value of 5 stops the loss; values below 5 drain and values above 5 add.
        playerSpeed -= (5 - mgameManager.ShopPlayerSpeedBarValue) / 100f;
        playerPower -= (5 - mgameManager.shopPlayerPowerBarValue) / 100f;

        playerStaminObj.transform.GetChild(0).GetComponent<ProgrssbarScript>()._Completion = Playerstamina/100;
    }

    public void PlayerStaminaHit(float speedMag)
    {
        float temp1, temp2;
        temp1 = playerstaminaReducingFactor - mgameManager.ShopPlayerStaminaBarValue;
        temp2 = (playerstaminaReducingFactor + shopPowerValue + shopSpeedValue) - mgameManager.ShopPlayerStaminaBarValue;
        // The drain scales with shot speed: speedMag 20 with temp1 8 removes 1.6.
        Playerstamina -= speedMag * temp1/100;
        playerSpeed -= (temp2 - mgameManager.ShopPlayerSpeedBarValue) / 100;
        progressScr._Completion = Playerstamina/100;
    }

	public void playerStaminaInitial()
	{
        
        progressScr._Completion = 1;
        playerPower = 100;
        playerSpeed = 100;
        Playerstamina = 100;
	}
}
