// Screens and objects of the Evlatec mode: the ball machine, the target boards and the Evlatec screens.
using UnityEngine;

public static class EvlatecScene
{
	public static void Create()
	{
	}
}
