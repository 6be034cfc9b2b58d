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
}
