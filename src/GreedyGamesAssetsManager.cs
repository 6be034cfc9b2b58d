/*
 * Swaps the main textures of the serialized court, environment, logo, ball, net and racket
 * materials for textures looked up in GreedyAdManager.AdUnitTextures by ad unit key. Start checks
 * once that the ad manager instance is active and enabled, then schedules each per-material method
 * 0.1 seconds later; otherwise the materials keep their current textures.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;


public class GreedyGamesAssetsManager : MonoBehaviour
{
    [SerializeField]
    Material[] Courts;

    [SerializeField]
    Material[] Envs;

    [SerializeField]
    Material DGLogo;

    [SerializeField]
    Material Ball;

    [SerializeField]
    Material Net;

    [SerializeField]
    Material Racket;

    // Start is called before the first frame update

    void Start()
    {
        if (GreedyAdManager.Instance.isActiveAndEnabled)
        {
            
            // Each string must match a method name in this class exactly; renaming a method
            // without updating its string drops that call.
            Invoke("CheckCourt1",0.1f);
            Invoke("CheckCourt2",0.1f);
            Invoke("CheckCourt3",0.1f);
            Invoke("CheckEnv1",0.1f);
            Invoke("CheckEnv2",0.1f);
            Invoke("CheckEnv3",0.1f);
            Invoke("CheckBall",0.1f);
            Invoke("CheckLogo",0.1f);
            Invoke("CheckRacket",0.1f);
            Invoke("CheckNet",0.1f);
        }
    }

    private void CheckCourt1()
    {
        // Assigning to a shared material asset changes every renderer that uses that material.
        Courts[0].mainTexture = GreedyAdManager.AdUnitTextures["unit-973"];
       
    }
    private void CheckCourt2()
    {
        Courts[1].mainTexture = GreedyAdManager.AdUnitTextures["unit-974"];
        
    }
    private void CheckCourt3()
    {
        Courts[2].mainTexture = GreedyAdManager.AdUnitTextures["unit-975"];
       
    }

    private void CheckEnv1()
    {
        Envs[0].mainTexture = GreedyAdManager.AdUnitTextures["unit-976"];
       
    }
    private void CheckEnv2()
    {
        Envs[1].mainTexture = GreedyAdManager.AdUnitTextures["unit-977"];
       
    }
    private void CheckEnv3()
    {
        Envs[2].mainTexture = GreedyAdManager.AdUnitTextures["unit-1000"];
       
    }
    private void CheckBall()
    {
        Ball.mainTexture = GreedyAdManager.AdUnitTextures["unit-979"];
        
    }
    private void CheckNet()
    {
        Net.mainTexture = GreedyAdManager.AdUnitTextures["unit-980"];
        
    }
    private void CheckLogo()
    {
        DGLogo.mainTexture = GreedyAdManager.AdUnitTextures["unit-978"];
        
    }
    private void CheckRacket()
    {
        Racket.mainTexture = GreedyAdManager.AdUnitTextures["unit-981"];
       
    }
}
