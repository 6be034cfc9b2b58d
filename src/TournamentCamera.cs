/*
 * Spawns TournamentGameObject on start, if it is set, and passes this camera's delegate to the
 * TournamentHandler on the new instance.
 */
using UnityEngine;

public class TournamentCamera : MonoBehaviour {

    public GameObject TournamentGameObject;
    public TournamentDelegate _TournamentDelegate;

	private void Start () {
        if( TournamentGameObject != null)
            Instantiate(TournamentGameObject).

                GetComponent<TournamentHandler>()._delegate = _TournamentDelegate;
	}

}
