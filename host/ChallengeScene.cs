// Screens and objects of challenges: the challengers' screen and the challenge HUD and result screens.
using UnityEngine;

public static class ChallengeScene
{
	public static void Create()
	{
	}
}
