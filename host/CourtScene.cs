// The court and the rally's objects and prefabs: floor, walls and net, balls, the AI, the stamina
// bars. x runs across the court, z along it; the player's baseline is at z -4.5, the net at 8 and
// the AI's baseline at 20.5; the side lines at x +-4.3.
using UnityEngine;

/// <summary>
/// Builds the court under one inactive root, the ball and AI prefabs and the opponents' presets,
/// and writes their inspector values into the components that MainScene.Build put on the game
/// controller.
/// </summary>
public static class CourtScene
{
	// Layers of the project: the court's floor and walls (the swipe raycasts' layer), the AI, the net.
	public const int CourtLayer = 8;
	public const int AILayer = 9;
	public const int NetLayer = 10;

	public static GameObject ballPrefab;

	/// <summary>
	/// Uses components that MainScene.Build has already created and stored in its fields.
	/// </summary>
	public static void Create()
	{
		gameManager game = MainScene.game;
		ballGenerator balls = MainScene.balls;
		userInput input = MainScene.input;
		scoreManager score = MainScene.score;
		playerControlScript player = MainScene.player;
		AIManager ai = MainScene.ai;
		// The AI's trigger meets nothing but the ball.
		Physics.IgnoreLayerCollision(AILayer, CourtLayer);
		Physics.IgnoreLayerCollision(AILayer, NetLayer);
		Physics.IgnoreLayerCollision(AILayer, AILayer);

		// The root stays inactive until Create ends, so each child's components wake with their
		// fields already set.
		GameObject court = Build.Root("Court");
		// The collider gets the size and the scale stays one: centred at z 8, the floor spans x
		// -30 to 30 and z -32 to 48, and its top is at y 0.15.
		GameObject floor = Build.Box(court, "Base", new Vector3(0, 0.05f, 8), new Vector3(60, 0.2f, 80));
		floor.layer = CourtLayer;
		Wall(court, "WallFar", new Vector3(0, 10, 45), new Vector3(80, 20, 1));
		Wall(court, "WallLeft", new Vector3(-30, 10, 8), new Vector3(1, 20, 80));
		Wall(court, "WallRight", new Vector3(30, 10, 8), new Vector3(1, 20, 80));
		// The net's collider spans x -6 to 6, past both side lines, and y 0.15 to 1.05, rising
		// from the floor's top.
		GameObject net = Build.Box(court, "Net", new Vector3(0, 0.6f, 8), new Vector3(12, 0.9f, 0.3f));
		net.tag = "net";
		net.layer = NetLayer;
		Animation netAnimation = Build.Child(court, "net_animation", 0, 0.6f, 8).AddComponent<Animation>();
		// Five empty clips, each stored under its own name.
		foreach (string clip in new[] { "LeftMost", "LeftMiddle", "Middle", "RightMiddle", "RightMost" })
		{
			netAnimation.AddClip(new AnimationClip { name = clip }, clip);
		}

		// The serve points are 2.5 up on each baseline; the AI's point sits at x 1.
		balls.generationPoint = Build.Child(court, "GenerationPoint", 0, 2.5f, -4.5f).transform;
		balls.generationPointAI = Build.Child(court, "GenerationPointAI", 1, 2.5f, 20.5f).transform;
		balls.cameraMain = MainScene.cameraObj;
		balls.delayGenerationTime = 1;
		balls.delayGenerationAI = 1;
		balls.trainingBall = Ball("trainingBall");
		balls.aiBall = Ball("aiBall");
		ballPrefab = balls.trainingBall;

		// The mask is 1 << 8 = 256, so the swipe raycasts hit only the court layer, which holds
		// the floor and the walls.
		input.userControlLayer = 1 << CourtLayer;
		input.speed = 4;
		input.angleAlphaServe = 8;
		input.angleAlphaLob = 30;
		input.angleAlphaDrop = 25;
		input.limitZDifference = 1;
		input.referencePointL = -4.25f;
		input.referencePointR = 4.25f;
		input.expectedHightPosAI = new[] { 0.8f, 1.2f, 1.6f, 2.0f };
		GameObject trails = Build.Prefab("TrailManager");
		TrailManager trailManager = trails.AddComponent<TrailManager>();
		GameObject trail = Build.Prefab("SwipeTrail");
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<TrailTest>();
		trailManager.swipeTrailPrefab = trail;
		input.trailmanager = trails;

		GameObject aiPrefab = AIPrefab();
		game.tournamentAIPrefab = aiPrefab;
		ai.aiPrefab = aiPrefab;
		ai.AI = Opponents();

		player.playerstaminaReducingFactor = 5;
		player.shopPowerValue = 1;
		player.shopSpeedValue = 1;
		player.playerStaminObj = StaminaBar(court, "PlayerStamina");
		player.PlayerStaminaEmptyBar = Build.Child(court, "PlayerStaminaEmpty");
		// One AI stamina bar object is shared by the score manager, the AI manager and the game
		// manager.
		score.AIStaminaObj = StaminaBar(court, "AIStamina");
		score.AIStaminaEmptyBar = Build.Child(court, "AIStaminaEmpty");
		ai.AIStaminaObj = score.AIStaminaObj;
		game.AIStaminaObj = score.AIStaminaObj;
		// Tennis calls in order: 0, 15, 30, 40.
		score.score = new[] { 0, 15, 30, 40 };
		score.challengeRewardCoin = 1000;
		game.exhibitionAIName = new[] { "Ace", "Blaze", "Comet", "Dash", "Echo", "Flint", "Gale", "Hawk", "Iris", "Jet" };
		court.SetActive(true);
	}

	/// <summary>
	/// Walls share the floor's layer, so the swipe raycasts hit them too, and they carry the "wall"
	/// tag.
	/// </summary>
	static void Wall(GameObject court, string name, Vector3 position, Vector3 size)
	{
		GameObject wall = Build.Box(court, name, position, size);
		wall.tag = "wall";
		wall.layer = CourtLayer;
	}

	/// <summary>
	/// A rally ball: waits kinematic at its generation point until it is struck.
	/// </summary>
	public static GameObject Ball(string name)
	{
		GameObject ball = Build.Prefab(name, "Ball");
		Rigidbody body = ball.AddComponent<Rigidbody>();
		// Kinematic and without gravity, the ball is not moved by physics and stays where it is
		// placed.
		body.isKinematic = true;
		body.useGravity = false;
		ball.AddComponent<SphereCollider>().radius = 0.1f;
		ball.AddComponent<TrailRenderer>();
		trainingBallScript script = ball.AddComponent<trainingBallScript>();
		script.limitpointX = 4.3f;
		script.expectedHightPos = new[] { 0.8f, 1.2f, 1.6f, 2.0f };
		script.delayTime = 2;
		script.texturePrefab = Build.Prefab("BounceMark");
		ShadowScript shadow = ball.AddComponent<ShadowScript>();
		shadow.shadowPrefab = Build.Prefab("Shadow", "Shadow");
		return ball;
	}

	static GameObject AIPrefab()
	{
		// Placed on the AI's baseline at z 20.5, on the AI layer, whose collisions with the court,
		// the net and itself are turned off in Create.
		GameObject ai = Build.Prefab("AI");
		ai.layer = AILayer;
		ai.transform.position = new Vector3(0, 1.3f, 20.5f);
		Rigidbody body = ai.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		// A trigger box 1.6 by 1.2 by 1.6. The kinematic body keeps physics from moving the AI,
		// and the layer rules leave the trigger to meet other layers, the ball's default layer
		// among them.
		BoxCollider trigger = ai.AddComponent<BoxCollider>();
		trigger.isTrigger = true;
		trigger.size = new Vector3(1.6f, 1.2f, 1.6f);
		Animation animation = Build.Child(ai, "Body").AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = "Hit" }, "Hit");
		animation.AddClip(new AnimationClip { name = "idle" }, "idle");
		AIController controller = ai.AddComponent<AIController>();
		controller.aiDefaultPosition = new Vector3(0, 1.3f, 20.5f);
		// The serve targets mirror each other at x 2 and -2, at z 5.5 in the player's half,
		// between its baseline and the net.
		controller.dropBallPositionServePos1 = new Vector3(2, 0.2f, 5.5f);
		controller.dropBallPositionServePos2 = new Vector3(-2, 0.2f, 5.5f);
		controller.dropPositionBallMin = -4.3f;
		controller.dropPositionBallMax = 4.3f;
		controller.pointStamina = 100;
		return ai;
	}

	/// <summary>
	/// The opponents' presets: the exhibition's ten by difficulty, the challengers, the
	/// tournaments' players.
	/// </summary>
	static AIManager.AIProperties[] Opponents()
	{
		string[] names = { "Ace", "Blaze", "Comet", "Dash", "Echo", "Flint", "Gale", "Hawk", "Iris", "Jet" };
		AIManager.AIProperties[] presets = new AIManager.AIProperties[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// level runs from 0 for the first name to 1 for the tenth, in steps of one ninth.
			float level = i / 9f;
			// level scales three values. i 0 gives a stamina factor of 150, a last variation of
			// 0.1 and a _timeVlaue of 0.8; i 9 gives 50, 0.05 and 1.0; i 3 (level 1/3) gives about
			// 116.7, 0.083 and 0.867.
			presets[i] = new AIManager.AIProperties
			{
				AIname = names[i],
				maxReachedSpeed = 15,
				resetSpeedtoInitialPos = 4,
				staminaReducingFactor = 150 - 100 * level,
				servedistanceReached = 6,
				throwAngleServe = 14,
				stamina = 100,
				shotSelectionProbability = new[] { 0.4f, 0.3f, 0.2f, 0.1f },
				shotVariationProbability = new[] { 0.3f, 0.4f, 0.2f, 0.1f - 0.05f * level },
				angleSelection = new[] { 12f, 14f, 12f, 15f, 13f, 14f },
				zPositionSelection = new[] { 2f, 3f, 1f, 4f, 2f, 3f },
				AIpic = Build.Blank(names[i]),
				_timeVlaue = 0.8f + 0.2f * level,
			};
		}
		return presets;
	}

	/// <summary>
	/// Returns the bar's parent, not the Fill child that holds the renderer and the progress bar
	/// script.
	/// </summary>
	static GameObject StaminaBar(GameObject parent, string name)
	{
		GameObject bar = Build.Child(parent, name);
		GameObject fill = Build.Child(bar, "Fill");
		fill.AddComponent<MeshRenderer>().material = Build.Material(name);
		fill.AddComponent<ProgrssbarScript>();
		return bar;
	}
}
