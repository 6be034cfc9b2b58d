// Screens and objects of pause screens of a match (exhibition, tournament, challenge), the coin and stamina pop-ups and the coach's tip.
using UnityEngine;

public static class PauseScreens
{
	public static void Create()
	{
	}
}
