/*
 * Checks the branches behind the scenarios: values kept or refused, thresholds that open or hold
 * back a level, an enemy or a purchase, and counters that step in a fixed pattern. Each test
 * starts from the clean state the base constructor sets up and reads its results from prefs,
 * positions, sounds and scene object counts.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest {

	[Fact]
	public void StartMenuKeepsSavedValuesAfterTheFirstVisit () {
		// StartZone at 5, the value a first visit writes, marks a returning player, so the saved
		// coin and jump values must not be replaced by the defaults 50 and 1500.
		PlayerPrefs.SetInt("StartZone" , 5);
		PlayerPrefs.SetInt("Coin" , 7);
		PlayerPrefs.SetInt("JumpPowerLev" , 1700);
		Program.StartMenuScene();
		Engine.Step(0.02f);
		Assert.Equal(new[] { 7 , 1700 } , new[] { Pref("Coin") , Pref("JumpPowerLev") });
	}

	[Fact]
	public void LevelStaysLockedBelowItsCheckValue () {
		PlayerPrefs.SetInt("Lev" , 1);
		Program.LevelSelectScene();
		Engine.Step(0.02f);
		LevelMenuStars level2 = Find<LevelMenuStars>("Level 2 Button");
		Assert.Equal(new[] { false , true } , Shown(level2.UnlockObj , level2.lockObj));
	}

	[Theory]
	[InlineData(1500 , 15f)]
	[InlineData(1700 , 17f)]
	[InlineData(1800 , 18f)]
	public void BoughtLevelSetsJumpSpeed (int jumpPowerLev , float jumpSpeed) {
		// In each case the speed is the bought level divided by 100.
		Assert.Equal(jumpSpeed , Level(jumpPowerLev).JumpSpeed);
	}

	[Fact]
	public void NoJumpMidJumpOrOnceDead () {
		PlayerControls player = Level();
		player.JumpVod();
		player.HaaaSound.Pause();
		// With no ground contact sent, the first jump is still counted, so the press after 0.5 s
		// is refused; the hand-paused sound staying off shows that.
		Engine.Run(0.5f);
		player.JumpVod();
		Assert.False(player.HaaaSound.isPlaying);
		Engine.Run(0.3f);
		Engine.Trigger(Obj("Grass Enemy") , player.gameObject);
		// A press after the kill must leave JumpCount at 0 and IsJump false.
		player.JumpVod();
		Assert.Equal(0 , player.JumpCount);
		Assert.False(player.IsJump);
	}

	[Fact]
	public void EnemiesMoveAndSoundOnlyOnceThePlayerIsNear () {
		PlayerControls player = Level();
		GameObject apples = Obj("Angry Apples"), big = Obj("Big Angry Apples"), plane = Obj("Air Plane"), mover = Obj("Mover Grass");
		Engine.Trigger(apples , player.gameObject);
		Assert.Equal(true , apples.GetComponent<Animator>().Values["IsAttack"]);
		Assert.True(apples.GetComponent<AudioSource>().isPlaying);
		Engine.Run(1f);
		Assert.Equal(8f , apples.transform.position.y , 1);
		// Each enemy is checked idle at its starting place first; the player is then moved by hand
		// within reach, and the enemy must move and sound within the next second or two.
		Assert.Equal(85f , big.transform.position.x);
		player.transform.position = new Vector3(73f , 0f , 0f);
		Engine.Run(1f);
		// From 85 to about 81 in one second.
		Assert.Equal(81f , big.transform.position.x , 1);
		Assert.True(big.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(110f , plane.transform.position.x);
		player.transform.position = new Vector3(95f , 0f , 0f);
		Engine.Run(1f);
		Assert.Equal(103f , plane.transform.position.x , 1);
		Assert.True(plane.GetComponent<AudioSource>().isPlaying);
		Assert.True(plane.GetComponent<AirPlane>().APlaneAudio.isPlaying);
		Assert.Equal(-3f , mover.transform.position.y);
		player.transform.position = new Vector3(126f , 0f , 0f);
		Engine.Run(2f);
		Assert.Equal(0f , mover.transform.position.y , 2);
		Assert.True(mover.GetComponent<AudioSource>().isPlaying);
		AudioSource bees = Find<AudioSource>("Bees");
		// Bees is paused by hand and must be playing again within 0.4 s.
		bees.Pause();
		Engine.Run(0.4f);
		Assert.True(bees.isPlaying);
	}

	[Fact]
	public void VictoryNeverLowersTheLevel () {
		PlayerPrefs.SetInt("Lev" , 5);
		PlayerControls player = Level();
		// The win would set Lev to 2, but the saved 5 must stay.
		Engine.Trigger(Obj("Flag") , player.gameObject);
		Assert.Equal(5 , Pref("Lev"));
	}

	[Fact]
	public void PurchaseWithTooFewCoinsChangesNothingAndWarnsOnceAtATime () {
		PlayerPrefs.SetInt("Coin" , 300);
		PlayerPrefs.SetInt("JumpPowerLev" , 1600);
		Program.StoreScene();
		Engine.Step(0.02f);
		StoreSc store = Find<StoreSc>("Store");
		store.BuyLevel1700Vod();
		// At 300 coins both upgrades are refused, and the second refusal must not add a second
		// warning while the first is shown.
		store.BuyLevel1800Vod();
		Assert.Equal(new[] { 300 , 1600 } , new[] { Pref("Coin") , Pref("JumpPowerLev") });
		Assert.Equal(1 , Count("Not Enough(Clone)"));
		Assert.Equal(0 , Count("Now Upgraded(Clone)"));
		Engine.Run(2.1f);
		Assert.Equal(0 , Count("Not Enough(Clone)"));
		// Once the warning is gone, a new refusal shows it again.
		store.BuyLevel1800Vod();
		Assert.Equal(1 , Count("Not Enough(Clone)"));
	}

	[Fact]
	public void InterstitialShowsOnEveryThirdCall () {
		Program.StoreScene();
		Engine.Step(0.02f);
		UnityAdManager ads = Find<UnityAdManager>("Ad Manager");
		// Counter starts at 0 from the base constructor, so calls 1 and 2 show nothing, call 3
		// shows the first ad and call 6 the second: call / 3 in integer division.
		for (int call = 1 ; call <= 6 ; call++) {
			ads.ShowIntertitiVideo();
			Assert.Equal(call / 3 , Advertisement.Shown.Count);
		}
	}
}
