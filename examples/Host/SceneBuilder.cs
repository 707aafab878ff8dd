// Builds in code what the game's scene file would hold in Unity: the manager scripts, the
// screens with their fields, the play field and the prefabs kept out of play. Sprites and clips
// are blank placeholders with names.
using System;
using AlneZo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene tree in code under four roots: managers, canvas, play field and an
/// inactive prefab root. Each manager component is added and its fields are filled in straight
/// away; since Build runs before the host's first RunFrame, every field is set before any Start
/// runs. Screen, Panel, Label and Page build the recurring UI shapes. Screen makes each panel the
/// holder's first child, which is where Panel later looks for it.
/// </summary>
public static class SceneBuilder
{
	/// <summary>
	/// RingColors and RingColorNames are parallel arrays, so entry i of one names entry i of the
	/// other; Program.ColorName depends on this, and GameManager receives the same colour array.
	/// </summary>
	public static readonly Color[] RingColors = { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
	public static readonly string[] RingColorNames = { "red", "green", "blue", "yellow" };

	public static void Build()
	{
		GameObject managers = new GameObject("Managers");
		GameObject canvas = new GameObject("Canvas");
		GameObject field = new GameObject("PlayField");
		GameObject prefabs = new GameObject("Prefabs");
		// With the Prefabs root inactive, the templates below it are never live, so they get no
		// Start or Update.
		prefabs.SetActive(false);

		GameObject player = Child("Player", field);
		player.SetActive(false);
		GameObject elementBasement = Child("ElementBasement", field);
		// Rings are placed under ElementBasement, which sits one unit above the origin.
		elementBasement.transform.position = new Vector3(0, 1, 0);
		GameObject ballBasement = Child("BallBasement", field);
		GameObject partical = Child("Partical", field, typeof(ParticleSystemRenderer));
		partical.SetActive(false);
		GameObject obstacls = Child("Obstacls", field);
		Child("Obstacle", obstacls);
		GameObject[] emptyPoint = new GameObject[3];
		for (int i = 0; i < emptyPoint.Length; i++)
		{
			emptyPoint[i] = Child("EmptyPoint" + i, field);
			// The three queue spots sit at y = -4, -5 and -6.
			emptyPoint[i].transform.position = new Vector3(0, -4 - i, 0);
		}

		GameManager game = managers.AddComponent<GameManager>();
		game.RingColor = RingColors;
		game.FrameRate = 60;
		game.Player = player;
		managers.AddComponent<ScoreManager>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		sound.AudioSource = Child("Music", managers, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.ClockAudioSource = Child("Clock", managers, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.button = new AudioClip { name = "button" };
		sound.PlayerTap = new AudioClip { name = "PlayerTap" };
		sound.PlayerGameover = new AudioClip { name = "PlayerGameover" };
		managers.AddComponent<MissonConfig>();
		// The achievements unlock at scores of 50, 100 and 200.
		managers.AddComponent<AlneZoervice>().achievements = new[]
		{
			new AlneZoervice.ScoreAchievement { achievementName = "Score 50", scoreToUnlock = 50 },
			new AlneZoervice.ScoreAchievement { achievementName = "Score 100", scoreToUnlock = 100 },
			new AlneZoervice.ScoreAchievement { achievementName = "Score 200", scoreToUnlock = 200 }
		};
		managers.AddComponent<CommonScript>();
		managers.AddComponent<HttpScript>();
		managers.AddComponent<PlayerTap>();

		BallManager balls = managers.AddComponent<BallManager>();
		balls.Partical = partical;
		balls.EmptyPoint = emptyPoint;
		// The ball template has a sprite, a circle collider and a BallController; the tag and
		// trigger flag set here are copied with it, and Program.Hit hands this collider to an arc.
		balls.ball = Child("Ball", prefabs, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(BallController));
		balls.ball.tag = "Player";
		balls.ball.GetComponent<CircleCollider2D>().isTrigger = true;
		// Because the template itself is inactive, every copy made from it also starts inactive.
		balls.ball.SetActive(false);

		LevelManager levels = managers.AddComponent<LevelManager>();
		levels.ElementBasement = elementBasement;
		levels.BallBasement = ballBasement;
		// This is a second object named Ball that has only a transform, separate from balls.ball.
		levels.BallPrefeb = Child("Ball", prefabs);
		levels.mainPrefab = Child("Ring", prefabs, typeof(RoundScript));
		levels.Elements = Child("Element", prefabs);
		// Each element copy holds the arc as its first child, which is the child that Program.Hit
		// reaches with GetChild(arc).GetChild(0).
		Child("Arc", levels.Elements, typeof(RectTransform), typeof(Image), typeof(ArcCollider2D), typeof(circleController));

		HomeScript home = Screen<HomeScript>("Home", canvas);
		home.HomePanel = Panel(home);
		// Only the home panel starts visible; every other panel stays hidden, as Screen leaves it.
		home.HomePanel.SetActive(true);
		Label("Title", home.HomePanel, "Colour rings");

		StageScript stage = Screen<StageScript>("Stage", canvas);
		stage.StagePanel = Panel(stage);
		stage.gameObject.AddComponent<ScrollSnapRect>();
		stage.PivotEnable = new Sprite { name = "PivotEnable" };
		stage.PivotDisable = new Sprite { name = "PivotDisable" };
		// Each page consists of a button, a pivot image and a counter label placed directly under
		// the stage panel; ScrollSnapRect shows one page at a time by its index in SInfo.
		stage.SInfo = new[] { Page("Basic", stage.StagePanel), Page("Hard", stage.StagePanel) };

		LevelSelectionScript selection = Screen<LevelSelectionScript>("LevelSelection", canvas);
		selection.LevelSelectionPanel = Panel(selection);
		// Passing RectTransform gives the object a RectTransform as its transform, which this cast
		// requires.
		selection.LevelScrollBasement = (RectTransform)Child("Levels", selection.LevelSelectionPanel, typeof(RectTransform)).transform;
		// Program's level N command presses the Nth child of Levels, so N counts the buttons
		// placed there.
		selection.LevelPrefab = Child("LevelButton", prefabs, typeof(LevelSelectionIndex), typeof(Button));
		LevelSelectionIndex index = selection.LevelPrefab.GetComponent<LevelSelectionIndex>();
		index.LevelText = Label("Text", selection.LevelPrefab, "");
		index.LockedImage = Child("Locked", selection.LevelPrefab, typeof(Image));

		PlayingScirpt playing = Screen<PlayingScirpt>("Playing", canvas);
		playing.PlayingPanel = Panel(playing);
		playing.LevelIndex = Label("Level", playing.PlayingPanel, "");
		playing.MultiplyText = Label("Multiply", playing.PlayingPanel, "");
		playing.PauseBtn = Child("PauseBtn", playing.PlayingPanel, typeof(Button));

		PauseScript pause = Screen<PauseScript>("Pause", canvas);
		pause.PausePanel = Panel(pause);

		SettingScript setting = Screen<SettingScript>("Setting", canvas);
		setting.SettingPanel = Panel(setting);
		setting.RestoreBtn = Child("Restore", setting.SettingPanel, typeof(Button));
		setting.MusicOn = Child("MusicOn", setting.SettingPanel, typeof(Image)).GetComponent<Image>();
		setting.MusicOff = Child("MusicOff", setting.SettingPanel, typeof(Image)).GetComponent<Image>();
		setting.SoundOn = Child("SoundOn", setting.SettingPanel, typeof(Image)).GetComponent<Image>();
		setting.SoundOff = Child("SoundOff", setting.SettingPanel, typeof(Image)).GetComponent<Image>();

		LevelCompleteScript complete = Screen<LevelCompleteScript>("LevelComplete", canvas);
		complete.LevelCompletePanel = Panel(complete);
		complete.TitleImage = Child("Title", complete.LevelCompletePanel, typeof(Image)).GetComponent<Image>();
		complete.GameOverTitle = new Sprite { name = "GameOver" };
		complete.LevelComTitle = new Sprite { name = "LevelComplete" };
		complete.NextBtn = Child("Next", complete.LevelCompletePanel, typeof(Button));
		complete.AdBlockBtn = Child("AdBlock", complete.LevelCompletePanel, typeof(Button));
		complete.LevelBtn = Child("LevelBtn", complete.LevelCompletePanel, typeof(Button));
		complete.ShareBtn = Child("Share", complete.LevelCompletePanel, typeof(Button));
		complete.LevelText = Label("Level", complete.LevelCompletePanel, "");

		ReviveScript revive = Screen<ReviveScript>("Revive", canvas);
		revive.RevivePanel = Panel(revive);
		// CountDown is added to the holder after the panel, so the panel stays child 0.
		revive.CountDownPanel = Child("CountDown", revive.gameObject);
		revive.CountDownPanel.SetActive(false);
		revive.CountDownImage = Child("Count", revive.CountDownPanel, typeof(Image)).GetComponent<Image>();
		// The sprites are stored in the order 1, 2, 3.
		revive.CounterImg = new[] { new Sprite { name = "1" }, new Sprite { name = "2" }, new Sprite { name = "3" } };
		revive.Obstacls = obstacls;

		HudScript hud = Screen<HudScript>("Hud", canvas);
		hud.HudPanel = Panel(hud);
		PhoenixAdblockActivated adblock = Screen<PhoenixAdblockActivated>("Adblock", canvas);
		adblock.PhoenixAdblockPanel = Panel(adblock);
		PopUpButtonSript popUp = Screen<PopUpButtonSript>("PopUp", canvas);
		popUp.PopUpPanel = Panel(popUp);
		popUp.MessageText = Label("Message", popUp.PopUpPanel, "");
	}

	static GameObject Child(string name, GameObject parent, params Type[] components)
	{
		GameObject child = new GameObject(name, components);
		// Passing false keeps the new object's default local position instead of its world
		// position.
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Child(name, parent, typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A screen: its script on an object that stays active, and its panel, hidden.
	/// </summary>
	static T Screen<T>(string name, GameObject canvas) where T : Component
	{
		// The holder stays active so the script's Start and Update keep running while its panel is
		// hidden.
		GameObject holder = Child(name, canvas);
		Child(name + "Panel", holder).SetActive(false);
		return holder.AddComponent<T>();
	}

	static GameObject Panel(Component screen)
	{
		// This relies on Screen having made the panel the holder's first child.
		return screen.transform.GetChild(0).gameObject;
	}

	static StageInfo Page(string name, GameObject panel)
	{
		return new StageInfo
		{
			StageName = name,
			StageButton = Child(name + "Page", panel, typeof(Button)).GetComponent<Button>(),
			PivotImage = Child(name + "Pivot", panel, typeof(Image)).GetComponent<Image>(),
			UnlockCounterText = Label(name + "Counter", panel, "")
		};
	}
}
