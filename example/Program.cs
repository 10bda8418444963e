// The engine's part of loading scenes: each scene is built in code with the objects its scripts look up
// (sprites, images and particles are blank placeholders), and Main plays the game through them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Builds each scene of the game in code and then drives it with scripted input, logging what the
/// scripts change, until something calls Application.Quit.
/// </summary>
public static class Program {

	/// <summary>
	/// The position in this array is the scene index that Application.loadedLevel holds: 0 is the
	/// splash, 1 the start menu, 2 level select, 3 the store and 4 level 1, and plays in Main must
	/// keep the same order.
	/// </summary>
	static readonly Action[] Scenes = { SplashScene , StartMenuScene , LevelSelectScene , StoreScene , Level1Scene };

	public static void Main () {
		// Starts from no saved values, so the coins, stars and levels logged come only from this
		// run.
		PlayerPrefs.DeleteAll();
		Action<int>[] plays = { PlaySplash , PlayStartMenu , PlayLevelSelect , PlayStore , PlayLevel };
		int[] visits = new int[Scenes.Length];
		// The play methods end by asking for another scene or for quitting, and the next pass
		// builds whatever scene loadedLevel then names, afresh even when it is the same one.
		while (!Application.HasQuit) {
			int level = Application.loadedLevel;
			Scenes[level]();
			Log($"-- scene {level}: {Scenes[level].Method.Name}");
			// One frame runs first so that every new script gets Start before the play method
			// reads it; Awake has already run inside AddComponent, before the builder filled in
			// the script's fields.
			Engine.Step(0.02f);
			// The count is passed before it is incremented, so the first visit to a scene sees 0
			// and takes the first-visit path.
			plays[level](visits[level]++);
		}
		Log("the game quit");
	}

	public static void SplashScene () {
		Engine.Clear();
		Add<Image>("Splash").gameObject.AddComponent<Splash>();
	}

	public static void StartMenuScene () {
		Engine.Clear();
		SoundControls(Add<StartMenu>("Start Menu") , Add<AudioSource>("Music Sound"));
	}

	public static void LevelSelectScene () {
		Engine.Clear();
		// Two level buttons that differ only in their names, star key and check value.
		LevelButton("Level 1 Button" , "Level1MenuStar" , 0);
		LevelButton("Level 2 Button" , "Level2MenuStar" , 2);
		Add<LoadLevel>("Level Loader");
	}

	public static void StoreScene () {
		Engine.Clear();
		StoreSc store = Add<StoreSc>("Store");
		store.CoinText = Add<Text>("Coin Text");
		// Prefabs stay out of the scene list, so a copy made by Instantiate is the only one Find
		// can see, under the name plus "(Clone)" that PlayStore looks for.
		store.NotEnoughObj = Prefab("Not Enough");
		store.NowUpgradedObj = Prefab("Now Upgraded");
		store.BlackBGObj = Prefab("Black BG");
		// Inactive, so Find skips them and their state is read through activeSelf alone.
		store.IsUpgraded1600Obj = Obj("Upgraded 1600" , active: false);
		store.IsUpgraded1700Obj = Obj("Upgraded 1700" , active: false);
		store.IsUpgraded1800Obj = Obj("Upgraded 1800" , active: false);
		store.ErrorMakeTr = Obj("Error Make Tr").transform;
		store.UpgradedMakeTr = Obj("Upgraded Make Tr").transform;
		Add<ShowJumpPower>("Jump Power").JPowerText = Add<Text>("Jump Power Text");
		Add<AudioSource>("Ad Manager").gameObject.AddComponent<UnityAdManager>();
		Add<LoadLevel>("Back Button");
	}

	public static void Level1Scene () {
		Engine.Clear();
		AudioSource music = Add<AudioSource>("Music Sound");
		Add<AudioSource>("Out Y Sound");
		Obj("Enemy Tr" , 60f , 8f);
		Obj("Moving Tr" , 130f);
		Obj("Mini Grass");
		Camera cam = Add<Camera>("Main Camera" , 7f);
		// The player is tagged Boy, which PlayLevel uses to leave it out of its own contacts.
		PlayerControls player = Actor("Player" , 0f , "Boy").AddComponent<PlayerControls>();
		player.gameObject.AddComponent<Rigidbody2D>();
		player.CamTr = cam.transform;
		player.JumpSound = Add<AudioSource>("Jump Sound");
		player.HaaaSound = Add<AudioSource>("Haaa Sound");
		player.GrassParticle = Prefab("Grass Particle");
		player.GrassMakeTr = Obj("Grass Make Tr").transform;
		player.DestroyMenu = Obj("Destroy Menu" , active: false);
		Add<MeshRenderer>("Background").gameObject.AddComponent<BackgroundMove>().BGMoveSpeed = 0.05f;
		// The ground gets a collider but is reached through Engine.Collide in PlayLevel, never
		// through Trigger.
		Actor("Ground" , 0f , "Grass");
		for (int i = 1 ; i <= 3 ; i++) {
			// Coins stand at x 10, 12 and 14, since 8 + 2 × i for i = 1, 2, 3.
			Actor("Coin " + i , 8f + 2f * i).AddComponent<CoinScript>();
		}
		Stars star = Actor("Star" , 20f).AddComponent<Stars>();
		star.StarVal = 1;
		star.PrefStar = "Level1Star";
		star.MenuPrefStar = "Level1MenuStar";
		// Enemies at x 35, 60, 85 and 110 carry the Enemy tag that makes PlayLevel jump on the
		// first visit.
		Actor("Grass Enemy" , 35f , "Enemy").AddComponent<GrassEnemy>();
		Actor("Angry Apples" , 60f , "Enemy").AddComponent<AngryApples>();
		Actor("Big Angry Apples" , 85f , "Enemy").AddComponent<BigAngryApples>();
		Actor("Air Plane" , 110f , "Enemy").AddComponent<AirPlane>().APlaneAudio = Add<AudioSource>("Air Plane Engine");
		// Made with Add rather than Actor, so there is no Collider2D and PlayLevel never touches
		// it.
		Add<AudioSource>("Mover Grass" , 130f , -3f).gameObject.AddComponent<MoverGrass>();
		Add<AudioSource>("Bees" , 70f).gameObject.AddComponent<AudioLooper>();
		LevelMenu hud = Add<LevelMenu>("HUD");
		SoundControls(hud , music);
		hud.LoadingObj = Obj("Loading" , active: false);
		// Reads SoundImg and MusicImg, so this must come after SoundControls has set them.
		GameObject[] buttons = { Obj("Jump Button") , Obj("Pause Button") , hud.SoundImg.gameObject , hud.MusicImg.gameObject };
		Actor("Buttons Off" , 145f).AddComponent<SetFalseTrigger>().ButtonsObj = buttons;
		VictoryTrigger flag = Actor("Flag" , 150f).AddComponent<VictoryTrigger>();
		flag.GrassMakePoint = Obj("Flag Grass Tr" , 150f , -1f).transform;
		// The flag shares the player's grass prefab object rather than a copy of it.
		flag.GrassParticleObj = player.GrassParticle;
		flag.VictoryMenu = Obj("Victory Menu" , active: false);
		flag.CamAnim = cam.gameObject.AddComponent<Animator>();
		flag.SetFlagSound = Add<AudioSource>("Flag Sound");
		flag.HaaSound = player.HaaaSound;
		flag.HitGrassSound = Add<AudioSource>("Hıt Grass");
		flag.VictorySound = Add<AudioSource>("Victory Sound");
		flag.NextLevVal = 2;
		flag.Star1 = Obj("Victory Star 1" , active: false);
		flag.Star2 = Obj("Victory Star 2" , active: false);
		flag.Star3 = Obj("Victory Star 3" , active: false);
		flag.StarPref = "Level1Star";
		Add<AudioSource>("Ad Manager").gameObject.AddComponent<UnityAdManager>();
	}

	static void PlaySplash (int visit) {
		Image splash = Find<Image>("Splash");
		// Steps frames until the splash asks for another scene; alpha starts at -1, which the
		// image cannot hold at first, so the first frame is always logged, and after that only
		// changes are.
		for (float alpha = -1f ; Application.loadedLevel == 0 ; Engine.Step(0.02f)) {
			if (splash.Alpha != alpha) {
				Log("splash alpha " + (alpha = splash.Alpha));
			}
		}
	}

	static void PlayStartMenu (int visit) {
		StartMenu menu = Find<StartMenu>("Start Menu");
		// The first visit logs the starting state and then twice more, each time after SetMusicVal
		// and one frame; later visits log once and leave through ExitVod.
		for (int i = 0 ; i < (visit == 0 ? 3 : 1) ; i++) {
			if (i > 0) {
				menu.SetMusicVal();
				Engine.Step(0.02f);
			}
			Log($"coins {PlayerPrefs.GetInt("Coin")}, jump power {PlayerPrefs.GetInt("JumpPowerLev")}, "
			    + $"{menu.SoundImg.sprite.name} (volume {AudioListener.volume}), {menu.MusicImg.sprite.name} (playing: {menu.MusicSound.isPlaying})");
		}
		if (visit == 0) {
			menu.LoadLev(2);
		} else {
			menu.ExitVod();
		}
	}

	static void PlayLevelSelect (int visit) {
		// Find is used as a method group, so each name must be an active object holding
		// LevelMenuStars.
		foreach (LevelMenuStars button in new[] { "Level 1 Button" , "Level 2 Button" }.Select(Find<LevelMenuStars>)) {
			int stars = new[] { button.StarObj1 , button.StarObj2 , button.StarObj3 }.Count(s => s.activeSelf);
			Log($"{button.gameObject.name}: {stars} stars, {(button.UnlockObj.activeSelf ? "unlocked" : "locked")}");
		}
		// 4 is the index of Level1Scene in Scenes.
		Find<LoadLevel>("Level Loader").LoadLevelVod(4);
	}

	static void PlayStore (int visit) {
		StoreSc store = Find<StoreSc>("Store");
		UnityAdManager ads = Find<UnityAdManager>("Ad Manager");
		// GameObject.Find sees only active objects in the scene list, so a message counts as shown
		// only while its clone exists and is active.
		Action<string> show = message => Log($"{message} shown: {GameObject.Find(message) != null}, coins {store.CoinText.text}, "
		                                     + $"jump power {PlayerPrefs.GetInt("JumpPowerLev")}, 1600 marked: {store.IsUpgraded1600Obj.activeSelf}");
		Log($"store: coins {store.CoinText.text}, jump power {Find<ShowJumpPower>("Jump Power").JPowerText.text}");
		// The first purchase comes before any ad, and the message expected is the not-enough one.
		store.BuyLevel1600Vod();
		show("Not Enough(Clone)");
		int watched = 0;
		// Each pass asks for a rewarded ad, which the Advertisement stub reports finished at once;
		// watched counts the passes until the Coin value reaches 200.
		for (; PlayerPrefs.GetInt("Coin") < 200 ; watched++) {
			ads.RewardedShowAd();
		}
		Log($"{watched} ads \"{Advertisement.Shown.LastOrDefault()}\" watched: coins {PlayerPrefs.GetInt("Coin")}");
		store.BuyLevel1600Vod();
		// One frame passes so that scripts' Update, routines and timers run before the result is
		// read.
		Engine.Step(0.02f);
		show("Now Upgraded(Clone)");
		// 1 is the index of StartMenuScene in Scenes.
		Find<LoadLevel>("Back Button").LoadLevelVod(1);
	}

	// Contacts come when the player's x reaches a thing, and only while the player is on the ground.
	static void PlayLevel (int visit) {
		GameObject ground = GameObject.Find("Ground");
		PlayerControls player = Find<PlayerControls>("Player");
		HashSet<GameObject> passed = new HashSet<GameObject>();
		while (!player.IsDestroy && !player.IsVictory) {
			Engine.Step(0.02f);
			float x = player.transform.position.x;
			// Copied with ToList because a contact can destroy an object, which removes it from
			// Engine.Objects while this loop would still be walking that list.
			foreach (GameObject thing in Engine.Objects.Where(o => o.GetComponent<Collider2D>() != null && o.tag != "Boy" && o != ground).ToList()) {
				float ahead = thing.transform.position.x - x;
				// On the first visit the player jumps whenever an enemy is less than 2.5 units
				// ahead and it is grounded; later visits never jump, so the run meets the first
				// enemy.
				if (visit == 0 && thing.tag == "Enemy" && ahead > 0f && ahead < 2.5f && player.IsGround) {
					player.JumpVod();
				}
				// The thing is marked passed before IsGround is checked, so anything passed in
				// mid-air is never touched later.
				if (ahead <= 0f && passed.Add(thing) && player.IsGround) {
					Engine.Trigger(thing , player.gameObject);
					Log($"x {x:0.0}: touches {thing.name}, coins {PlayerPrefs.GetInt("Coin")}, stars {PlayerPrefs.GetInt("Level1Star")}");
				}
			}
			// Equal flags are the cases to settle: IsJump and IsGround both true sends a collision
			// exit from the ground, both false sends an enter.
			if (player.IsJump == player.IsGround) {
				Engine.Collide(player.gameObject , ground , !player.IsJump);
				Log($"x {x:0.0}: {(player.IsGround ? "lands on the grass" : "jumps")}");
			}
		}
		// Math.Round(3.1 / 0.02) gives 155 frames, so timed routines and delayed destroys started
		// at the end get time to run.
		Engine.Run(3.1f);
		VictoryTrigger flag = Find<VictoryTrigger>("Flag");
		int stars = new[] { flag.Star1 , flag.Star2 , flag.Star3 }.Count(s => s.activeSelf);
		Log(player.IsVictory ? $"victory menu: {flag.VictoryMenu.activeSelf}, {stars} stars, Lev {PlayerPrefs.GetInt("Lev")}"
		                     : $"destroyed; destroy menu: {player.DestroyMenu.activeSelf}");
		// 2 is LevelSelectScene after a victory, 3 is StoreScene otherwise.
		Find<LevelMenu>("HUD").LoadLev(player.IsVictory ? 2 : 3);
	}

	/// <summary>
	/// Prefixed with game time, right-aligned in six characters with two decimals.
	/// </summary>
	static void Log (string text) => Console.WriteLine($"{Time.time,6:0.00} s  {text}");

	/// <summary>
	/// GameObject.Find gives null for a name that is missing or inactive, and then GetComponent
	/// throws a NullReferenceException.
	/// </summary>
	static T Find<T> (string name) => GameObject.Find(name).GetComponent<T>();

	static GameObject Obj (string name , float x = 0f , float y = 0f , bool active = true) {
		// The constructor already adds the object to Engine.Objects; an inactive one stays in that
		// list but is hidden from Find and from frames.
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x , y , 0f);
		obj.SetActive(active);
		return obj;
	}

	/// <summary>
	/// The component's Awake runs inside AddComponent, before the caller sets any field on it.
	/// </summary>
	static T Add<T> (string name , float x = 0f , float y = 0f) where T : Component, new() => Obj(name , x , y).AddComponent<T>();

	// A prefab is an asset, not an object of the scene.
	static GameObject Prefab (string name) {
		GameObject prefab = Obj(name);
		// Out of the list, it gets no frames, no Find and no Clear.
		Engine.Objects.Remove(prefab);
		return prefab;
	}

	// A thing that can be touched, with its animator and sound.
	static GameObject Actor (string name , float x , string tag = "Untagged") {
		GameObject thing = Obj(name , x);
		thing.tag = tag;
		thing.AddComponent<Collider2D>();
		thing.AddComponent<Animator>();
		thing.AddComponent<AudioSource>();
		return thing;
	}

	// StartMenu and LevelMenu name their coin text and sound controls alike.
	static void SoundControls (dynamic menu , AudioSource music) {
		menu.CoinText = Add<Text>("Coin Text");
		// Index 0 is the off sprite and 1 the on sprite.
		menu.SoundSp = new[] { new Sprite { name = "sound off" } , new Sprite { name = "sound on" } };
		menu.MusicSp = new[] { new Sprite { name = "music off" } , new Sprite { name = "music on" } };
		menu.SoundImg = Add<Image>("Sound Button");
		menu.MusicImg = Add<Image>("Music Button");
		menu.MusicSound = music;
	}

	static void LevelButton (string name , string starPref , int checkVal) {
		LevelMenuStars button = Add<LevelMenuStars>(name);
		button.StarObj1 = Obj(name + " Star 1" , active: false);
		button.StarObj2 = Obj(name + " Star 2" , active: false);
		button.StarObj3 = Obj(name + " Star 3" , active: false);
		// The lock starts active, while the unlock and star objects start hidden.
		button.lockObj = Obj(name + " Lock");
		button.UnlockObj = Obj(name + " Unlock" , active: false);
		button.StarMenuPref = starPref;
		button.CheckValInt = checkVal;
	}
}
