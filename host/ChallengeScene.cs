// Screens and objects of challenges: the challengers' screen and the challenge HUD and result screens.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the challengers' table on the data object and registers the challengers' list, the
/// challenge HUD, its pause screen and the two result screens with the main screen manager.
/// </summary>
public static class ChallengeScene
{
	// The eight challengers: opponents of MainScene.ai's presets.
	public static readonly string[] Challengers = { "Ace", "Blaze", "Comet", "Dash", "Echo", "Flint", "Gale", "Hawk" };

	public static void Create()
	{
		// The empty table that MainScene.Build sets is replaced with one entry per name, so its
		// length follows Challengers (eight) and entry i names Challengers[i].
		ChallengerStatus challengers = MainScene.challengers;
		challengers.challengerData = new ChallengerStatus.challengerStatusData[Challengers.Length];
		for (int i = 0; i < Challengers.Length; i++)
		{
			challengers.challengerData[i] = new ChallengerStatus.challengerStatusData { AIName = Challengers[i] };
		}
		challengers.achievementPopUp = AchievementPopUp();

		MainScene.AddScreen(ChallengeScreen(), 11);
		// MatchScreens.staminaCamera is set by MatchScreens.Create, which MainScene.Build runs
		// before this.
		MainScene.AddScreen(MatchScreens.GameArea<GameAreaChallengeGUIItemManager>("GameAreaScreenChallenge", MatchScreens.staminaCamera), 12);
		// With no index these three screens take the first free slots from 16 on, in the order of
		// these calls.
		MainScene.AddScreen(PauseScreens.Pause<PauseScreenChallengeGUIItemManager>("PauseScreenChallenge", "Challenge", "Challenge"));
		MainScene.AddScreen(MatchScreens.Result("ChallengeWinScreen"));
		MainScene.AddScreen(MatchScreens.Result("ChallengeLostScreen"));
	}

	/// <summary>
	/// The challengers' list: one item per challenger with its name and a defeated mark, and back.
	/// </summary>
	public static GameObject ChallengeScreen()
	{
		ChallengeScreenGUIItemsManager screen = Build.Screen<ChallengeScreenGUIItemsManager>("ChallengeScreen");
		GameObject root = screen.gameObject;
		Build.Label(root, "Title", "Challengers");
		// Both arrays are sized by Challengers, so challengerName[i] and defeatedMark[i] belong to
		// the item of challenger i.
		screen.challengerName = new Text[Challengers.Length];
		screen.defeatedMark = new GameObject[Challengers.Length];
		for (int i = 0; i < Challengers.Length; i++)
		{
			GameObject item = Build.Button(root, "Challenger" + (i + 1)).gameObject;
			screen.challengerName[i] = Build.Label(item, "Name" + (i + 1));
			screen.defeatedMark[i] = Build.Label(item, "Defeated" + (i + 1), "Defeated").gameObject;
			// Every defeated mark starts hidden.
			screen.defeatedMark[i].SetActive(false);
		}
		screen.games = 1;
		Build.Button(root, "BackButton");
		return root;
	}

	public static GameObject AchievementPopUp()
	{
		AchievementScreenGUIItemsManager popUp = Build.Screen<AchievementScreenGUIItemsManager>("AchievementPopUp");
		Build.Label(popUp.gameObject, "Title", "Challenger defeated!");
		return popUp.gameObject;
	}
}
