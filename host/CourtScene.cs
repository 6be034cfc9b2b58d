// The court and the rally's objects and prefabs: floor, walls and net, balls, the AI, the stamina
// bars.
using UnityEngine;

public static class CourtScene
{
	public static void Build(gameManager game, ballGenerator balls, userInput input, scoreManager score, playerControlScript player, AIManager ai, GameObject cameraObj)
	{
		GameObject court = global::Build.Root("Court");
		balls.generationPoint = global::Build.Child(court, "GenerationPoint", 0, 1, -7).transform;
		balls.generationPointAI = global::Build.Child(court, "GenerationPointAI", 0, 1, 19.5f).transform;
		balls.cameraMain = cameraObj;

		GameObject aiPrefab = global::Build.Prefab("AI");
		aiPrefab.transform.position = new Vector3(0, 0, 20);
		aiPrefab.AddComponent<AIController>();
		game.tournamentAIPrefab = aiPrefab;
		ai.aiPrefab = aiPrefab;
		ai.AI = new AIManager.AIProperties[0];

		player.playerStaminObj = StaminaBar(court, "PlayerStamina");
		player.PlayerStaminaEmptyBar = global::Build.Child(court, "PlayerStaminaEmpty");
		score.AIStaminaObj = StaminaBar(court, "AIStamina");
		score.AIStaminaEmptyBar = global::Build.Child(court, "AIStaminaEmpty");
		ai.AIStaminaObj = score.AIStaminaObj;
		game.AIStaminaObj = score.AIStaminaObj;
		court.SetActive(true);
	}

	static GameObject StaminaBar(GameObject parent, string name)
	{
		GameObject bar = global::Build.Child(parent, name);
		GameObject fill = global::Build.Child(bar, "Fill");
		fill.AddComponent<MeshRenderer>().material = global::Build.Material(name);
		fill.AddComponent<ProgrssbarScript>();
		return bar;
	}
}
