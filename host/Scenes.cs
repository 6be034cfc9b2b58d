// The scenes the game loads: 0 the splash, 1 "Tennis Gameplay" (the main scene), and the additive
// stadium scenes. Each is built in code with the objects its scripts look for.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, "Splash", Splash);
		Engine.RegisterScene(1, "Tennis Gameplay", MainScene.Build);
		Engine.RegisterScene(2, "city", City);
		Engine.RegisterScene(3, "stadium2", Stadium2);
		// Physics setting of the project: a ball that has finished its point is on layer 18 and
		// touches nothing.
		for (int layer = 0; layer < 32; layer++)
		{
			Physics.IgnoreLayerCollision(18, layer);
		}
	}

	static void Splash()
	{
		GameObject external = Build.Root("ExternalInterfaceHandler");
		external.AddComponent<ExternalInterfaceHandler>();
		GameObject loading = Build.Root("LoadingHandler");
		loading.AddComponent<Slider>();
		loading.AddComponent<LoadingHandler>();
		Build.Activate(external, loading);
	}

	/// <summary>
	/// The additive scene of stadium 2, West Side Court: its root registers itself.
	/// </summary>
	static void City()
	{
		GameObject stadium = Build.Root("stadium3");
		stadium.AddComponent<CheckSceneLoaded3>();
		Build.Activate(stadium);
	}

	/// <summary>
	/// The additive scene of stadium 3, Staples Arena.
	/// </summary>
	static void Stadium2()
	{
		GameObject stadium = Build.Root("stadium2");
		stadium.AddComponent<CheckSceneLoaded>();
		Build.Activate(stadium);
	}
}
