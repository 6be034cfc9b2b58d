// Screens and objects of tournaments: the list, the bracket and its camera, the tournament HUD and end screens.
using UnityEngine;

public static class TournamentScene
{
	public static void Create()
	{
	}
}
