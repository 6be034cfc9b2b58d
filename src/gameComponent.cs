/*
 * Holds shared lists of AI objects, stadium objects and match numbers, reached through a static
 * instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameComponent : MonoBehaviour {
	
	public List<GameObject> ai = new List<GameObject>();
	public List<GameObject> stadium;
	public List<int> match = new List<int>();
	
	public static gameComponent instance;
	void Awake(){
		instance = this;
	}
}
