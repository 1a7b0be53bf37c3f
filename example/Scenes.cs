// The scenes, as a designer would set them up in Unity's editor and inspector: built in code with the
// game's own components, blank placeholder art and silent placeholder sounds.
using System;
using System.Linq;
using UnityEngine;
using static IconInfo.Frequency;
using static IconInfo.IconType;
using static LineNumbersInfo.slot;

/// <summary>
/// Builds every scene in code: the lobby and the slot machines get their objects, components and
/// placeholder assets here, and each build method is handed to Host as a scene builder rather than
/// called directly.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Number of slot-machine scenes, indices 1 to 6. The lobby also makes one level button and one
	/// LevelInfo per machine from this count, plus one extra "ComingSoon Logo" entry, seven
	/// LevelInfo entries in all.
	/// </summary>
	public const int Machines = 6;

	// Scene 0 is the lobby; scenes 1 and up are the slot machines, all built alike.
	public static void Register()
	{
		// The names "Slot1" to "Slot6" registered in the loop below are the same strings
		// BuildLobby stores in LevelInfo.sceneName, and Application.LoadLevel(string) turns such a
		// name into an index through Host.IndexOf.
		Host.AddScene(0, "Lobby", BuildLobby);
		// Every machine scene shares BuildSlots, so the six machines differ only in index and
		// name.
		for (int k = 1; k <= Machines; k++)
			Host.AddScene(k, "Slot" + k, BuildSlots);
	}

	/// <summary>
	/// Blank 64 by 64 texture; its name is the only thing that tells one placeholder from another.
	/// </summary>
	static Texture2D Art(string name) { return new Texture2D(64, 64) { name = name }; }
	/// <summary>
	/// Covers the whole texture with a centred pivot at 100 pixels per unit, so
	/// SpriteRenderer.bounds gives 64 / 100 = 0.64 units a side at scale 1.
	/// </summary>
	static Sprite Picture(string name) { return Sprite.Create(Art(name), new Rect(0, 0, 64, 64), new Vector2(.5f, .5f), 100); }
	/// <summary>
	/// Mono clip at 44100 Hz, so its length comes back as the seconds asked for: Sound("Coins",
	/// .5f) has 22050 samples and a length of 22050 / 44100 = 0.5 s. The sample count is truncated,
	/// so fractions of a sample are lost.
	/// </summary>
	static AudioClip Sound(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

	/// <summary>
	/// A null parent leaves the object at the scene root; the parent is set before localPosition so
	/// that x, y and z are taken relative to it.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each named clip lasts 1 second; the first one added becomes the Animation's default clip, so
	/// a plain Play() runs that one. Returns the same object so calls can be chained.
	/// </summary>
	static GameObject Animated(GameObject go, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(new AnimationClip { name = clip, length = 1 }, clip);
		return go;
	}

	/// <summary>
	/// Program's tap sends OnClick to this object, and the button then runs call as long as it is
	/// enabled.
	/// </summary>
	static GameObject Tappable(string name, EventDelegate.Callback call, Transform parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UIButton>().onClick.Add(new EventDelegate(call));
		return go;
	}

	/// <summary>
	/// The tag is what lets Camera.main find this camera. The lobby puts it at x 0 and the slot
	/// scenes at x 3, which moves every screen point the camera maps.
	/// </summary>
	static void CameraAndMusic(float x)
	{
		GameObject camera = Make("Main Camera", null, x, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		AudioSource music = Make("GameMusic").AddComponent<AudioSource>();
		music.clip = Sound("Music", 60);
		music.loop = true;
	}

	/// <summary>
	/// Serves both the lobby's level buttons and the slot scene's "Back" to level 0. The UIButton
	/// gets no onClick delegate here, unlike Tappable's.
	/// </summary>
	static FadeOut LevelButton(string name, int level)
	{
		GameObject go = Make(name);
		go.AddComponent<UIButton>();
		FadeOut fade = go.AddComponent<FadeOut>();
		fade.mylevel = level;
		fade.fadeOutTexture = Art("Fade");
		return fade;
	}

	static void BuildLobby()
	{
		CameraAndMusic(0);
		Lobby lobby = Make("Lobby").AddComponent<Lobby>();
		lobby.menuSkin = new GUISkin { name = "Menu" };
		lobby.backgroundImage = Art("Background");
		// Seven entries: "Slot1" to "Slot6" followed by "ComingSoon Logo". Each uses its own name
		// for both the icon texture and the sceneName.
		lobby.slotData = Enumerable.Range(1, Machines).Select(k => "Slot" + k).Append("ComingSoon Logo")
			.Select(n => new LevelInfo { Icon = Art(n), sceneName = n }).ToArray();
		lobby.buttonSize = new Vector2(100, 100);
		lobby.lockTexture = Art("Lock");
		lobby.lockSize = new Vector2(40, 40);
		lobby.lockOffset = new Vector2(30, 30);
		// The lobby keeps the object returned by Host.Prefab, while BuildSlots instantiates a copy
		// of a freshly built prefab.
		lobby.userData = UserDataPrefab();
		for (int k = 1; k <= Machines; k++)
		{
			FadeOut fade = LevelButton("Level" + k, k);
			// Levels needed to unlock the machines: 1, 3, 5, 7, 9 and 11 for k = 1 to 6.
			fade.neededLvl = 2 * k - 1;
			fade.unlockText = Make("UnlockText" + k, fade.transform).AddComponent<UILabel>();
			// The unlock label and the buy button are children of their level button; tapping
			// "BuyK" runs that FadeOut's buyLevel.
			fade.unlockButton = Tappable("Buy" + k, fade.buyLevel, fade.transform).GetComponent<UIButton>();
		}
		Make("AndroidBack").AddComponent<NativeAndroidBack>();
		Make("Splash").AddComponent<DelayedDeactivator>();
	}

	static GameObject UserDataPrefab()
	{
		GameObject go = Make("UserData");
		go.tag = "Player";
		go.AddComponent<AudioSource>();
		UserData data = go.AddComponent<UserData>();
		// The achievements handler sits on the UserData object itself. BuildSlots copies data.arch
		// into slots.arch, so the machine and the user data report to the same handler.
		data.arch = go.AddComponent<archievementHandler>();
		data.audioInfo = new[] { new AudioInfo { clipName = "Coins", audioVolume = 1, audioClip = Sound("Coins", .5f) } };
		data.coinText = Make("CoinText", go.transform).AddComponent<TextMesh>();
		data.levelText = Make("LevelText", go.transform).AddComponent<UILabel>();
		data.expText = Make("ExpText", go.transform).AddComponent<UILabel>();
		data.expOverlaySprite = Make("ExpOverlay", go.transform).AddComponent<UISprite>();
		data.expBar = Make("ExpBar", go.transform).AddComponent<SpriteRenderer>();
		data.jackpotText = Make("JackpotText", go.transform).AddComponent<TextMesh>();
		// The level-up popup has a "LevelUp" clip and a UIPanel, and starts inactive.
		data.lvlupPopup = Animated(Make("LevelUpPopup", go.transform), "LevelUp");
		data.lvlupPopup.AddComponent<UIPanel>();
		data.lvlupPopup.SetActive(false);
		return Host.Prefab(go);
	}

	/// <summary>
	/// two to five are the payout multipliers for 2, 3, 4 and 5 of a kind; the icon's sprite takes
	/// the icon's name.
	/// </summary>
	static IconInfo Icon(string name, IconInfo.IconType type, IconInfo.Frequency frequency, float two, float three, float four, float five)
	{
		return new IconInfo { Name = name, iconType = type, frequency = frequency, sprite = Picture(name), xTwo = two, xThree = three, xFour = four, xFive = five };
	}

	/// <summary>
	/// rows gives the row for reels one to five in order. Fewer than five values throw
	/// IndexOutOfRangeException, and any extra values are ignored. boxX places the line's box at y
	/// 0.
	/// </summary>
	static LineInfo Line(int n, float boxX, params LineNumbersInfo.slot[] rows)
	{
		GameObject parent = Make("Line" + n);
		parent.AddComponent<LineRenderer>();
		for (int i = 0; i < 5; i++)
			Make("Segment " + i, parent.transform).AddComponent<LineRenderer>();
		// The particle object is built apart from the line parent, and BuildSlots later gathers
		// these objects into slots.LineParticles.
		GameObject particle = Animated(Make("LineParticle" + n), "LineGlow");
		particle.AddComponent<ParticleSystem>();
		particle.AddComponent<LineParticle>();
		return new LineInfo {
			LineNumbers = new LineNumbersInfo { firstReel = rows[0], secondReel = rows[1], thirdReel = rows[2], forthReel = rows[3], fifthReel = rows[4] },
			lineBoxPosition = new Vector3(boxX, 0, 0), lineParent = parent, lineparticle = particle, thisColor = new Color(1, .8f, 0)
		};
	}

	// A sprite with a box collider, where the camera shows it.
	static GameObject Button(string name, float x, float y)
	{
		GameObject go = Make(name, null, x, y);
		go.AddComponent<SpriteRenderer>().sprite = Picture("Button");
		// The collider is 1.2 by 0.6 by 0.2 units and centred on the object. With the camera at z
		// -10, a ray from it meets the front face at distance 0 - 0.1 + 10 = 9.9.
		go.AddComponent<BoxCollider>().size = new Vector3(1.2f, .6f, .2f);
		return go;
	}

	/// <summary>
	/// Each glow starts inactive; its child "Glow" carries the "Glow" clip and the ParticleSystem
	/// that ParticleInactive refers to.
	/// </summary>
	static GameObject Glow(int i)
	{
		GameObject hg = Make("HG" + i);
		ParticleInactive inactive = hg.AddComponent<ParticleInactive>();
		inactive.myparticle = Animated(Make("Glow", hg.transform), "Glow");
		inactive.myparticle.AddComponent<ParticleSystem>();
		hg.SetActive(false);
		return hg;
	}

	static GameObject BonusBox(int i, Transform board)
	{
		// All five boxes are named "Cherry" and sit 1.5 units apart on the board (x 0 to 6, z -1).
		// Their renderer and collider start disabled, so Program's click by name only picks a box
		// once its collider has been enabled.
		GameObject box = Make("Cherry", board, 0 + 1.5f * i, 0, -1);
		box.AddComponent<SpriteRenderer>().enabled = false;
		box.AddComponent<BoxCollider>().enabled = false;
		box.AddComponent<BonusObjectValue>();
		return box;
	}

	static void BuildSlots()
	{
		CameraAndMusic(3);
		// Finds the camera made by CameraAndMusic just above; VegasSlots and its AudioSource are
		// added to that camera.
		GameObject camera = GameObject.Find("Main Camera");
		camera.AddComponent<AudioSource>();
		VegasSlots slots = camera.AddComponent<VegasSlots>();
		// Instantiate returns an Object, so the cast is needed before GetComponent can be called.
		UserData data = ((GameObject)UnityEngine.Object.Instantiate(UserDataPrefab(), new Vector3(), Quaternion.identity)).GetComponent<UserData>();
		slots.arch = data.arch;
		slots.iconsPerReel = 20;
		slots.iconsPerReelDifference = 5;
		slots.iconSize = 2.49f;
		slots.spinSpeed = 100;
		slots.reboundAmount = 1;
		slots.reboundSpeed = 10;
		slots.scatterSize = 3;
		slots.maxBet = 10;
		slots.reelInfo = new ReelInfo[0];
		// Nine icons. Only Bell, Lemon, Plum and Wild pay for two of a kind, and Bonus, Scatter
		// and JackPot have every multiplier at 0.
		slots.iconInfo = new[] {
			Icon("Seven", Normal, Rare, 0, 50, 200, 1000), Icon("Bar", Normal, LessCommon, 0, 20, 80, 400),
			Icon("Bell", Normal, Common, 2, 10, 40, 200), Icon("Lemon", Normal, MostCommon, 1, 5, 20, 100),
			Icon("Plum", Normal, MostCommon, 1, 4, 15, 80), Icon("Wild", Wild, Rare, 5, 25, 100, 500),
			Icon("Bonus", Bonus, Rare, 0, 0, 0, 0), Icon("Scatter", Scatter, Rare, 0, 0, 0, 0), Icon("JackPot", JackPot, VeryRare, 0, 0, 0, 0)
		};
		// Eight one-second clips, each named after a word of the string.
		slots.audioInfo = "Spin ReelStop FreeSpins BonusWord BonusStart BonusMusic Pick BonusEnd".Split(' ')
			.Select(n => new AudioInfo { clipName = n, audioVolume = 1, audioClip = Sound(n, 1) }).ToArray();
		slots.linesInfo = new LinesInfo {
			lineBlock = Art("Line"), lineShader = Shader.Find("Sprites/Default"), lineWidth = .05f,
			lineInfo = new[] {
				Line(1, -4, Middle, Middle, Middle, Middle, Middle), Line(2, -4, Top, Top, Top, Top, Top),
				Line(3, 10, Bottom, Bottom, Bottom, Bottom, Bottom), Line(4, -4, Top, Middle, Bottom, Middle, Top),
				Line(5, 10, Bottom, Middle, Top, Middle, Bottom)
			}
		};
		string[] bottom = { "SpinBtn", "AutoSpin", "DecreaseLines", "IncreaseLines", "DecreaseBet", "IncreaseBet", "MaxBet", "PayTable", "Lobby" };
		string[] top = { "BonusCheat", "ScatterCheat", "JackPotCheat", "PaytableLeft", "PaytableRight" };
		// Bottom buttons sit at y -4 and top buttons at y 4, 1.5 units apart from x -3. With the
		// camera at x 3 and a half-width of 5 × 960 / 640 = 7.5, "SpinBtn" at (-3, -4) maps to
		// screen ((−6 / 7.5) + 1) × 480 = 96 and (−4 / 5 + 1) × 320 = 64.
		slots.buttonInfo = bottom.Select((n, k) => Button(n, -3 + 1.5f * k, -4)).Concat(top.Select((n, k) => Button(n, -3 + 1.5f * k, 4)))
			.Append(Button("StopAutoSpin", -1.5f, -4))
			.Select(b => new ButtonInfo { functionType = Enum.Parse<ButtonInfo.FunctionType>(b.name), sprite = b }).ToArray();
		slots.mysprite = GameObject.Find("AutoSpin");
		slots.myspritetwo = GameObject.Find("StopAutoSpin");
		// StopAutoSpin sits at x -1.5, the same spot as AutoSpin, and starts inactive.
		slots.myspritetwo.SetActive(false);
		// One TextMesh per DisplayInfo.FunctionType value, named after it, 3 units apart from x -3
		// at y 3, in the order Enum.GetValues returns.
		slots.displayInfo = Enum.GetValues<DisplayInfo.FunctionType>()
			.Select((f, k) => new DisplayInfo { functionType = f, textObject = Make(f.ToString(), null, -3 + 3 * k, 3).AddComponent<TextMesh>() }).ToArray();

		// The board's default clip is "BonusStart1", since it is added first.
		GameObject board = Animated(Make("BonusBackground"), "BonusStart1", "BonusEnd1");
		board.AddComponent<AudioSource>();
		GameObject info = Make("BonusInfo", null, 3, 3);
		GameObject bonusCamera = Make("BonusCamera", null, 3, 0, -10);
		bonusCamera.AddComponent<AudioSource>();
		slots.bonusInfo = new BonusInfo {
			bonusText = Animated(Make("BonusText"), "ShowBonusWord"), bonusBackground = board, bonusInfoParent = info,
			bonusAmountText = Make("PicksLeft", info.transform).AddComponent<TextMesh>(), bonusCamera = bonusCamera.AddComponent<Camera>(),
			bonusItemInfo = Enumerable.Range(0, 5).Select(i => new BonusItemInfo { @object = BonusBox(i, board.transform) }).ToArray(),
			winningAmounts = new float[] { 5, 10, 20, 50, 100 },
			fadeObjects = new[] { Make("Frame", null, 3, 0, 1).AddComponent<SpriteRenderer>() }
		};
		slots.coinShower = Make("CoinShower").AddComponent<ParticleSystem>();
		slots.freespinanim = Animated(Make("FreeSpins"), "FreeSpins");
		slots.jackpotanim = Animated(Make("Jackpot"), "Jackpot");
		slots.jackpotanim.AddComponent<AudioSource>().clip = Sound("Jackpot", 2);
		// Fifteen glows, HG0 to HG14, all inactive at first.
		slots.HG = Enumerable.Range(0, 15).Select(Glow).ToArray();
		GameObject shop = Animated(Make("Shop"), "ShopOpen");
		shop.SetActive(false);
		slots.BuyButton = Make("BuyButton");
		// In the NGUI stub, clicking BuyButton activates the shop and plays its default clip,
		// "ShopOpen".
		slots.BuyButton.AddComponent<UIPlayAnimation>().target = shop.GetComponent<Animation>();
		slots.specialAudio = Make("SpecialAudio").AddComponent<AudioSource>();
		slots.scatterObject = Make("FreeSpinsLeft", null, 3, 3.5f);
		slots.scatterCountObject = Make("FreeSpinCount", slots.scatterObject.transform).AddComponent<TextMesh>();
		slots.myFont = new Font { name = "Font" };
		// These are the same particle objects that the five lines hold, not copies.
		slots.LineParticles = slots.linesInfo.lineInfo.Select(l => l.lineparticle).ToArray();
		slots.emptyobject = Make("Empty");

		GameObject table = Make("Paytable");
		table.AddComponent<UIPanel>();
		PaytableGUi paytable = table.AddComponent<PaytableGUi>();
		paytable.SLider = table.AddComponent<UIScrollView>();
		paytable.PanelUI = table;
		// The arrows' taps call the paytable's own methods, which are bound when the buttons are
		// built.
		paytable.LeftArrow = Tappable("LeftArrow", paytable.LeftArrowPressed);
		paytable.RightArrow = Tappable("RightArrow", paytable.RightArrowPressed);
		Animated(Make("VideoPopup"), "PopupOpen").AddComponent<popuplppkavideo>();
		GameObject achievement = Make("AchievementPopup");
		shareFB share = achievement.AddComponent<shareFB>();
		share.lbl = Make("AchievementName", achievement.transform).AddComponent<UILabel>();
		share.lbl.text = "Big Win";
		share.Achlbl = Make("AchievementTitle", achievement.transform).AddComponent<TextMesh>();
		share.Achlbl.text = "High Roller";
		Tappable("Share", share.clickshare, achievement.transform);
		Tappable("ShareAchievement", share.clickAchivementshare, achievement.transform);
		// The slot scene's way back leads to scene 0, the lobby.
		LevelButton("Back", 0);
		Make("AndroidBack").AddComponent<NativeAndroidBack>();
	}
}
