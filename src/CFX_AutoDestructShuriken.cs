using System.Collections;
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	private void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	private IEnumerator CheckIfAlive ()
	{
		// Checks every 0.5 s, children included; with OnlyDeactivate set, the object is
		// deactivated instead of destroyed.
		do
		{
			yield return new WaitForSeconds(0.5f);
		}
		while(GetComponent<ParticleSystem>().IsAlive(true));

		if(!OnlyDeactivate)
		{ 
			Destroy(gameObject);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
