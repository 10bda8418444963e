/*
 * Each test builds one scene from the clean static state that the GameTest constructor resets,
 * then moves game time forward and checks saved prefs, component fields and counts of scene
 * objects. Engine.Step plays one frame and Engine.Run plays round(seconds / 0.02) frames of 0.02
 * s, so times add up across calls. Most timing checks bracket a moment: one Run that stops just
 * short of it and a second that passes it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/jobs.md, played through the example's scenes.
public class JobTests : GameTest {

	[Fact]
	public void SplashFadesInAndOutThenLoadsTheStartMenu () {
		// No frame has run yet, so the first Step of Engine.Run also sends Start.
		Program.SplashScene();
		Image splash = Find<Image>("Splash");
		Assert.Equal(0f , splash.Alpha);
		// 1.1 s is 55 frames, so the fade-in must begin between 1.1 and 1.3 s; the later pairs
		// bracket the fade-out at 6.1 to 6.3 s and the load at 11.1 to 11.3 s.
		Engine.Run(1.1f);
		Assert.Equal(0f , splash.Alpha);
		Engine.Run(0.2f);
		Assert.Equal(1f , splash.Alpha);
		Engine.Run(4.8f);
		Assert.Equal(1f , splash.Alpha);
		Engine.Run(0.2f);
		Assert.Equal(0f , splash.Alpha);
		Engine.Run(4.8f);
		// -1 is the value the base constructor sets, so no level has been asked for yet.
		Assert.Equal(-1 , Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(1 , Application.loadedLevel);
	}

	[Fact]
	public void StartMenuSetsDefaultsAndTogglesSoundAndMusic () {
		Program.StartMenuScene();
		// The prefs start empty, and one frame is enough for the menu to write all five defaults.
		Engine.Step(0.02f);
		StartMenu menu = Find<StartMenu>("Start Menu");
		Assert.Equal(new[] { 50 , 1500 , 1 , 1 , 5 } , new[] { Pref("Coin") , Pref("JumpPowerLev") , Pref("Sound") , Pref("Music") , Pref("StartZone") });
		Assert.Same(menu.SoundSp[1] , menu.SoundImg.sprite);
		Assert.Same(menu.MusicSp[1] , menu.MusicImg.sprite);
		Assert.Equal(1f , AudioListener.volume);
		Assert.True(menu.MusicSound.isPlaying);
		menu.SetSoundVal();
		menu.SetMusicVal();
		// The sprites, volume and music are read only after a further frame.
		Engine.Step(0.02f);
		Assert.Same(menu.SoundSp[0] , menu.SoundImg.sprite);
		Assert.Same(menu.MusicSp[0] , menu.MusicImg.sprite);
		Assert.Equal(0f , AudioListener.volume);
		Assert.False(menu.MusicSound.isPlaying);
		menu.LoadLev(2);
		Assert.Equal(2 , Application.loadedLevel);
		menu.ExitVod();
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void LevelSelectShowsStarsAndUnlocksLevels () {
		// With Lev at 2 the second button is expected to be unlocked; RuleTests checks the same
		// button at Lev 1.
		PlayerPrefs.SetInt("Lev" , 2);
		PlayerPrefs.SetInt("Level1MenuStar" , 2);
		Program.LevelSelectScene();
		Engine.Step(0.02f);
		LevelMenuStars level1 = Find<LevelMenuStars>("Level 1 Button"), level2 = Find<LevelMenuStars>("Level 2 Button");
		Assert.Equal(new[] { true , true , false } , Shown(level1.StarObj1 , level1.StarObj2 , level1.StarObj3));
		Assert.Equal(new[] { false , false , false } , Shown(level2.StarObj1 , level2.StarObj2 , level2.StarObj3));
		Assert.Equal(new[] { true , false } , Shown(level2.UnlockObj , level2.lockObj));
		Find<LoadLevel>("Level Loader").LoadLevelVod(4);
		Assert.Equal(4 , Application.loadedLevel);
	}

	[Fact]
	public void PlayerRunsWithCameraAndBackgroundUntilDestroyed () {
		PlayerControls player = Level();
		Transform cam = player.CamTr;
		Material background = Find<MeshRenderer>("Background").material;
		// After the Step inside Level, this is 200 more frames; a precision of 0 compares x
		// rounded to a whole number, so about 20 units a second.
		Engine.Run(4f);
		Assert.Equal(80f , player.transform.position.x , 0);
		Assert.Equal(player.transform.position.x + 7f , cam.position.x , 3);
		Assert.Equal(5.12f , cam.GetComponent<Camera>().orthographicSize , 2);
		Assert.Equal(0.2f , background.TextureOffsets["_MainTex"].x , 2);
		// The kill is checked by how it looks: over the next second neither the player's x nor the
		// background offset may change.
		Engine.Trigger(Obj("Grass Enemy") , player.gameObject);
		float x = player.transform.position.x, offset = background.TextureOffsets["_MainTex"].x;
		Engine.Run(1f);
		Assert.Equal(x , player.transform.position.x);
		Assert.Equal(offset , background.TextureOffsets["_MainTex"].x);
	}

	[Fact]
	public void JumpGoesUpForAWhileAndLandsOnTheGrass () {
		// 1600 is expected to give a jump speed of 16, matching the upward velocity read after one
		// frame.
		PlayerControls player = Level(1600);
		Animator anim = player.GetComponent<Animator>();
		player.JumpVod();
		Assert.True(player.HaaaSound.isPlaying);
		Assert.Equal(1 , anim.Values["MoveZone"]);
		Engine.Step(0.02f);
		Assert.Equal(16f , player.GetComponent<Rigidbody2D>().velocity.y);
		Engine.Run(0.32f);
		Assert.False(player.IsJump);
		Assert.Equal(0 , anim.Values["MoveZone"]);
		Engine.Collide(player.gameObject , Obj("Ground") , true);
		Assert.True(player.JumpSound.isPlaying);
		Assert.Equal(1 , Count("Grass Particle(Clone)"));
		// JumpCount must stay 1 for at least 0.34 s after landing and be back to 0 by 0.4 s.
		Engine.Run(0.34f);
		Assert.Equal(1 , player.JumpCount);
		Engine.Run(0.06f);
		Assert.Equal(0 , player.JumpCount);
		Engine.Run(1.7f);
		Assert.Equal(0 , Count("Grass Particle(Clone)"));
	}

	[Fact]
	public void FallingOutDestroysThePlayer () {
		PlayerControls player = Level();
		// The player is placed at y -2.4 to fall out; the first frame marks the destroy and the
		// out-of-bounds sound follows one frame later.
		player.transform.position = new Vector3(5f , -2.4f , 0f);
		Engine.Step(0.02f);
		Assert.True(player.IsDestroy);
		Assert.Equal(true , player.GetComponent<Animator>().Values["DestroyOutY"]);
		Assert.Equal(0f , Find<AudioSource>("Music Sound").volume);
		Engine.Step(0.02f);
		Assert.True(Find<AudioSource>("Out Y Sound").isPlaying);
		// The destroy menu must appear between 2.9 and 3.1 s after the second frame.
		Engine.Run(2.9f);
		Assert.False(player.DestroyMenu.activeSelf);
		Engine.Run(0.2f);
		Assert.True(player.DestroyMenu.activeSelf);
		Assert.Equal(4.7f , player.CamTr.GetComponent<Camera>().orthographicSize , 1);
	}

	[Fact]
	public void CoinCountsOnceAndGoes () {
		PlayerControls player = Level();
		GameObject coin = Obj("Coin 1");
		Engine.Trigger(coin , player.gameObject);
		// The second contact must not count again: one coin is saved from a start of 0.
		Engine.Trigger(coin , player.gameObject);
		Assert.Equal(1 , Pref("Coin"));
		Assert.True(coin.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1 , coin.GetComponent<Animator>().Values["CoinZone"]);
		Engine.Run(2.9f);
		Assert.NotNull(Obj("Coin 1"));
		Engine.Run(0.2f);
		// The coin object is removed between 2.9 and 3.1 s, after which Find no longer returns it.
		Assert.Null(Obj("Coin 1"));
	}

	[Fact]
	public void StarCountsFromZeroEachPlayAndRises () {
		// A 3 saved earlier must be reset to 0 when the level loads, so stars are counted per
		// play.
		PlayerPrefs.SetInt("Level1Star" , 3);
		PlayerControls player = Level();
		Assert.Equal(0 , Pref("Level1Star"));
		GameObject star = Obj("Star");
		Engine.Trigger(star , player.gameObject);
		Assert.Equal(new[] { 1 , 1 } , new[] { Pref("Level1Star") , Pref("Level1MenuStar") });
		Engine.Run(0.5f);
		Assert.Equal(3f , star.transform.position.y , 1);
		Engine.Run(2.6f);
		Assert.Null(Obj("Star"));
	}

	[Theory]
	[InlineData("Grass Enemy")]
	[InlineData("Angry Apples")]
	[InlineData("Big Angry Apples")]
	[InlineData("Air Plane")]
	public void EnemyKillsThePlayer (string name) {
		PlayerControls player = Level();
		GameObject enemy = Obj(name);
		Engine.Trigger(enemy , player.gameObject);
		Assert.True(player.IsDestroy);
		Assert.Equal(true , player.GetComponent<Animator>().Values["Destroy"]);
		// Engine.Trigger calls OnTriggerEnter2D only while both colliders are enabled, so a
		// disabled enemy collider ignores later contacts.
		Assert.False(enemy.GetComponent<Collider2D>().enabled);
		AudioSource hit = Find<AudioSource>("Hıt Grass");
		Engine.Run(0.3f);
		// The hit sound must start between 0.3 and 0.5 s after the kill.
		Assert.False(hit.isPlaying);
		Engine.Run(0.2f);
		Assert.True(hit.isPlaying);
	}

	[Fact]
	public void FlagWinsTheLevel () {
		PlayerControls player = Level();
		// Taking the star first means exactly one star is expected on the victory menu.
		Engine.Trigger(Obj("Star") , player.gameObject);
		Engine.Trigger(Obj("Buttons Off") , player.gameObject);
		Assert.All(Find<SetFalseTrigger>("Buttons Off").ButtonsObj , button => Assert.False(button.activeSelf));
		VictoryTrigger flag = Find<VictoryTrigger>("Flag");
		Engine.Trigger(flag.gameObject , player.gameObject);
		// Lev starts at 0 because prefs are empty, and the win raises it to 2.
		Assert.Equal(2 , Pref("Lev"));
		Assert.Equal(0f , Find<AudioSource>("Music Sound").volume);
		Assert.Equal(true , player.GetComponent<Animator>().Values["IsVictory"]);
		Assert.True(flag.HaaSound.isPlaying);
		float x = player.transform.position.x;
		Engine.Run(1.4f);
		// The victory menu must stay hidden for 1.4 s; by 1.6 s it is up and the player has
		// stopped.
		Assert.False(flag.VictoryMenu.activeSelf);
		Engine.Run(0.2f);
		Assert.Equal(x , player.transform.position.x);
		Assert.Equal(new[] { true , true , true } , new[] { flag.SetFlagSound.isPlaying , flag.HitGrassSound.isPlaying , flag.VictorySound.isPlaying });
		Assert.Equal(1 , Count("Grass Particle(Clone)"));
		Assert.Equal(true , flag.CamAnim.Values["CamIsVictory"]);
		Assert.Equal(new[] { true , true , false , false } , Shown(flag.VictoryMenu , flag.Star1 , flag.Star2 , flag.Star3));
	}

	[Fact]
	public void LevelMenuPausesTogglesAndLoads () {
		PlayerPrefs.SetInt("Coin" , 42);
		PlayerPrefs.SetInt("Sound" , 1);
		PlayerPrefs.SetInt("Music" , 1);
		PlayerControls player = Level();
		LevelMenu hud = Find<LevelMenu>("HUD");
		Assert.Equal("42" , hud.CoinText.text);
		hud.PauseVod();
		float x = player.transform.position.x;
		// With timeScale at 0 each Step adds no game time, so the frames run but nothing moves.
		Engine.Run(1f);
		Assert.Equal(x , player.transform.position.x);
		hud.ResumVod();
		Engine.Run(0.1f);
		// 0.1 s is 5 frames; at about 20 units a second the player gains about 2.
		Assert.Equal(x + 2f , player.transform.position.x , 1);
		hud.SetSoundVal();
		hud.SetMusicVal();
		Engine.Step(0.02f);
		Assert.Equal(0f , AudioListener.volume);
		Assert.Same(hud.SoundSp[0] , hud.SoundImg.sprite);
		Assert.False(hud.MusicSound.isPlaying);
		hud.PauseVod();
		// Loading while paused must set timeScale back to 1.
		hud.LoadLev(2);
		Assert.Equal(1f , Time.timeScale);
		Assert.Equal(2 , Application.loadedLevel);
		Assert.True(hud.LoadingObj.activeSelf);
	}

	[Fact]
	public void StoreSellsAnUpgrade () {
		PlayerPrefs.SetInt("Coin" , 600);
		PlayerPrefs.SetInt("JumpPowerLev" , 1500);
		Program.StoreScene();
		Engine.Step(0.02f);
		StoreSc store = Find<StoreSc>("Store");
		Assert.Equal("600" , store.CoinText.text);
		Assert.Equal("1500" , Find<ShowJumpPower>("Jump Power").JPowerText.text);
		store.BuyLevel1700Vod();
		Engine.Step(0.02f);
		// 600 coins buy the 1700 level at a cost of 400, leaving 200.
		Assert.Equal(new[] { 200 , 1700 } , new[] { Pref("Coin") , Pref("JumpPowerLev") });
		Assert.Equal("200" , store.CoinText.text);
		Assert.Equal(new[] { 1 , 1 } , new[] { Count("Now Upgraded(Clone)") , Count("Black BG(Clone)") });
		Assert.Equal(new[] { true , true , false } , Shown(store.IsUpgraded1600Obj , store.IsUpgraded1700Obj , store.IsUpgraded1800Obj));
		// Both popups must be gone within 2.1 s.
		Engine.Run(2.1f);
		Assert.Equal(new[] { 0 , 0 } , new[] { Count("Now Upgraded(Clone)") , Count("Black BG(Clone)") });
	}

	[Fact]
	public void AdsRewardCoinsOnceReady () {
		PlayerPrefs.SetInt("Coin" , 10);
		Program.StoreScene();
		UnityAdManager ads = Find<UnityAdManager>("Ad Manager");
		// These calls come before any frame, so Advertisement is still uninitialised and nothing
		// is shown or paid.
		ads.RewardedShowAd();
		ads.ShowVideo();
		Assert.Empty(Advertisement.Shown);
		Engine.Step(0.02f);
		ads.RewardedShowAd();
		Assert.Equal(30 , Pref("Coin"));
		Assert.True(ads.GetComponent<AudioSource>().isPlaying);
		ads.ShowVideo();
		Assert.Equal(new[] { "runnerboyrewarded" , "runnerboyintertitiads" } , Advertisement.Shown);
	}
}
