// Screens and objects of tournaments: the list, the bracket and its camera, the tournament HUD and end screens.
using UnityEngine;
using UnityEngine.UI;

public static class TournamentScene
{
	// The two tournaments, as the list screen names them (table index 0 and 1), and their players:
	// the player first, then seven opponents that AIManager has presets for.
	static readonly string[] Names = { "UKOpen", "FranceGarrad" };
	static readonly string[][] Players =
	{
		new[] { "Player", "Ace", "Blaze", "Comet", "Dash", "Echo", "Flint", "Gale" },
		new[] { "Player", "Dash", "Echo", "Flint", "Gale", "Hawk", "Iris", "Jet" },
	};

	public static void Create()
	{
		// One game a match; the entry cost is taken on entry, the first win pays the first prize
		// and every later win the repeat prize.
		MainScene.tournamentManager.TournamentStatusData = new[]
		{
			Tournament(Names[0], 1, 500, 5000, 1000),
			Tournament(Names[1], 1, 1000, 10000, 2000),
		};
		MainScene.AddScreen(List(), 8);
		MainScene.AddScreen(Bracket(), 9);
		MainScene.AddScreen(MatchScreens.GameArea<GameAreaTournamentGUIItemManager>("GameAreaScreenTournament", MatchScreens.staminaCamera), 10);
		MainScene.AddPopUp(Won());
		MainScene.AddPopUp(Lost());

		GameObject cross = Build.Prefab("Cross", "CrossObj");
		cross.AddComponent<MeshRenderer>().material = Build.Material("Cross");
		GameObject line = Build.Prefab("Line");
		line.AddComponent<MeshRenderer>().material = Build.Material("Line");
		GameObject text = Build.Prefab("NodeText");
		text.AddComponent<TextMesh>();
		TournamentDelegate tournaments = MainScene.tournaments;
		tournaments._TournamentCameras = new GameObject[Names.Length];
		for (int i = 0; i < Names.Length; i++)
		{
			GameObject camera = Build.Prefab("TournamentCamera" + Names[i]);
			camera.AddComponent<TournamentCamera>().TournamentGameObject = Tree(Names[i], Players[i], cross, line, text);
			tournaments._TournamentCameras[i] = camera;
		}
		tournaments._TournamentType = 0;
	}

	static TournamentManager.TournamentStatus Tournament(string name, int games, int cost, int firstPrize, int repeatPrize)
	{
		return new TournamentManager.TournamentStatus
		{
			_sName = name,
			_iSetOfMatch = games,
			_iEnterCost = cost,
			_iWinningAmountFirst = firstPrize,
			_iWinningAmountAlreadywin = repeatPrize,
			_tTournamentNmaeTexture = Build.Blank(name),
		};
	}

	/// <summary>
	/// The list: one button per tournament with its name, prize, entry cost and a mark once won;
	/// back, shop and more coins; the coins and the two titles (with ads and ads removed).
	/// </summary>
	public static GameObject List()
	{
		TournamentListScreenGUIItemManager screen = Build.Screen<TournamentListScreenGUIItemManager>("TournamentListScreen");
		GameObject root = screen.gameObject;
		screen.TournamentAdsTitle = Build.Label(root, "TournamentTitle", "Tournaments").gameObject;
		screen.TournamentAdsRemovedTitle = Build.Label(root, "TournamentTitleAdsRemoved", "Tournaments").gameObject;
		screen.TournamentAdsTitle.SetActive(false);
		screen.TournamentAdsRemovedTitle.SetActive(false);
		screen._gTournamentRewardCoinObj = new GameObject[Names.Length];
		screen._gAchievedTournamentObj = new GameObject[Names.Length];
		screen.tournamentEnterCost = new Text[Names.Length];
		for (int i = 0; i < Names.Length; i++)
		{
			GameObject button = Build.Button(root, "tournamentType" + (i + 1)).gameObject;
			Build.Label(button, Names[i] + "Name", Names[i]);
			screen._gTournamentRewardCoinObj[i] = Build.Label(button, Names[i] + "Prize").gameObject;
			screen._gAchievedTournamentObj[i] = Build.Label(button, Names[i] + "Won", "Won").gameObject;
			screen.tournamentEnterCost[i] = Build.Label(button, Names[i] + "EntryCost");
		}
		Build.Button(root, "backButtonTournamentList");
		Build.Button(root, "shopButtonTournamentList");
		screen._AddCoinBtn = Build.Button(root, "MoreCoinButtonTournamentList").gameObject;
		screen.coinText = MenuScreens.CoinLabel(root);
		screen.SubScreenPrefab = MainScene.popUpManager;
		return root;
	}

	/// <summary>
	/// The bracket screen: the tournament's name image, the games per match, play and back. Its
	/// canvas is drawn through the main camera.
	/// </summary>
	public static GameObject Bracket()
	{
		TournamentScreenGUIItemManager screen = Build.Screen<TournamentScreenGUIItemManager>("TournamentScreen");
		GameObject root = screen.gameObject;
		root.AddComponent<Canvas>();
		screen._gTournamentObj = Build.Picture(root, "TournamentName");
		Build.Label(root, "GamesPerMatchTitle", "Games per match");
		screen._gSetOfMatchValueObj = Build.Label(root, "GamesPerMatch").gameObject;
		Build.Button(root, "PlayButtonTournament");
		Build.Button(root, "BackButtonTournament");
		return root;
	}

	/// <summary>
	/// The bracket: 8 preliminary nodes, then 4, 2 and 1 match nodes, each fed by two nodes of the
	/// round before; a camera in it that scrolls to the player's match.
	/// </summary>
	static GameObject Tree(string name, string[] players, GameObject cross, GameObject line, GameObject text)
	{
		GameObject tree = Build.Prefab("TournamentTree" + name);
		TournamentHandler handler = tree.AddComponent<TournamentHandler>();
		handler.PlayerNames = players;
		handler._CharacterMaterial = new Material[players.Length];
		for (int i = 0; i < players.Length; i++)
		{
			handler._CharacterMaterial[i] = Build.Material(players[i]);
		}
		GameObject camera = Build.Child(tree, "BracketCamera", 0, 0, -10);
		camera.AddComponent<Camera>();
		handler._ScrollScr = camera.AddComponent<CScrollerScr>();

		handler.Preliminary = Round(tree, handler, "Preliminary", 8, -6, null, cross, line, text);
		handler.matchSet1 = Round(tree, handler, "MatchSet1_", 4, -2, handler.Preliminary, cross, line, text);
		handler.matchSet2 = Round(tree, handler, "MatchSet2_", 2, 2, handler.matchSet1, cross, line, text);
		handler.matchSet3 = Round(tree, handler, "MatchSet3_", 1, 6, handler.matchSet2, cross, line, text);
		return tree;
	}

	static TournamentSectionObject[] Round(GameObject tree, TournamentHandler handler, string name, int count, float x, TournamentSectionObject[] feeders, GameObject cross, GameObject line, GameObject text)
	{
		TournamentSectionObject[] nodes = new TournamentSectionObject[count];
		for (int i = 0; i < count; i++)
		{
			float y = feeders == null ? 7 - 2 * i : (feeders[2 * i].transform.localPosition.y + feeders[2 * i + 1].transform.localPosition.y) / 2;
			GameObject obj = Build.Child(tree, name + (i + 1), x, y, 0);
			obj.AddComponent<MeshRenderer>().material = Build.Material("Empty");
			TournamentSectionObject node = obj.AddComponent<TournamentSectionObject>();
			node.mHandler = handler;
			node.LinePrefab = line;
			node.CrossPrefab = cross;
			node.TextPrefab = text;
			// The player, drawn first, shows the trail of their wins.
			node._ShowTrail = feeders == null && i == 0;
			if (feeders != null)
			{
				node._Player1 = feeders[2 * i].gameObject;
				node._Player2 = feeders[2 * i + 1].gameObject;
			}
			nodes[i] = node;
		}
		return nodes;
	}

	public static GameObject Won()
	{
		Tournament1WinGUIItemsManager screen = Build.Screen<Tournament1WinGUIItemsManager>("Tournament1WinScreen");
		GameObject root = screen.gameObject;
		Build.Label(root, "Title", "You won the tournament");
		screen._gRewardCoinObj = Build.Label(root, "RewardCoin");
		screen._gCoinObj = Build.Label(root, "Coins");
		Build.Button(root, "HomeButtonWinT1");
		return root;
	}

	public static GameObject Lost()
	{
		TournamentLostGUIItemsManager screen = Build.Screen<TournamentLostGUIItemsManager>("Tournament1LostScreen");
		Build.Label(screen.gameObject, "Title", "You are out of the tournament");
		Build.Button(screen.gameObject, "HomeButtonLostT1");
		return screen.gameObject;
	}
}
