/*
 * Plays the towing part of a level: the countdown, parking at the first spot, getting out and back
 * in on foot, joining the joint to the vehicle, the final spot, the caution texts and the gate.
 * Trigger contacts are made with the enter and exit commands and stillness with "speed 0", while
 * time passes in frames of 1/30 s. Play.GetOut and Play.BackIn chain the steps, so a later test
 * starts where an earlier one stopped. Results are read from CarScript's fields, the animators'
 * bools and the static flags.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TowTests
{
	/// <summary>
	/// At 13.5 seconds left, 0.1 s later the timer shows 00:13; below 13 it shows seconds with two
	/// decimals after three spaces, in gray. At zero the fail info appears at time scale 0.25, then
	/// after five more seconds the fail panel appears at 0.00001, with at most one interstitial,
	/// and none when ads are unlocked.
	/// </summary>
	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void TimerShowsMinutesThenGrayDecimalsUnder13AndFailsTheLevelOnceAtZero (bool adsUnlocked)
	{
		Play.Fresh ();
		if (adsUnlocked)
			PlayerPrefs.SetInt ("ADSUNLOCK", 1);
		Play.Level (1);
		CarScript car = Play.Script<CarScript> ();
		Text timer = car.TimerText;
		Assert.Equal ("04:59", timer.text);
		car.TimerCounter = 13.5f;
		Play.Do ("wait 0.1");
		Assert.Equal ("00:13", timer.text);
		Play.Do ("wait 1");
		Assert.Matches (@"^   12\.\d\d$", timer.text);
		Assert.Equal (Color.gray, timer.color);

		string output = Play.Output ("wait 13");
		Assert.True (car.LevelFaildInfo.activeSelf);
		Assert.False (car.Rcc_Canvas.activeSelf);
		Assert.Equal (0.25f, Time.timeScale);
		output += Play.Output ("wait 5");
		Assert.True (car.LevelFailed.activeSelf);
		Assert.False (car.LevelFaildInfo.activeSelf || car.TimerPanel.activeSelf || car.sound.enabled);
		Assert.Equal (0.00001f, Time.timeScale);
		Assert.Equal (adsUnlocked ? 0 : 1, Regex.Matches (output, "interstitial shown").Count);
	}

	[Fact]
	public void StandingStillInTheSpotFillsTheSliderMovingDrainsItAndFullGetsTheDriverOut ()
	{
		Play.Fresh ();
		Play.Level (1);
		Play.Do ("wait 0.5", "click OnCancelInfoPanel", "speed 0", "enter MainCar FParking", "wait 2");
		CarScript car = Play.Script<CarScript> ();
		float filled = car.slider.value;
		Assert.InRange (filled, 0.2f, 0.3f);
		Assert.True (car.SliderPanel.activeSelf);
		Play.Do ("speed 5", "wait 1");
		Assert.InRange (car.slider.value, filled - 0.13f, filled - 0.11f);

		Play.Do ("speed 0");
		// Waits in steps of 0.1 s until the slider is full; the fade starts then, and 1.5 s later
		// the driver is out.
		while (car.slider.value < 1)
			Play.Do ("wait 0.1");
		Assert.True (car.FaddedAnimation.GetBool ("IsFadded"));
		Assert.False (car.Character.activeSelf);
		Play.Do ("wait 1.5");
		Assert.True (car.Character.activeSelf && car.CharacterPanel.activeSelf && car.FinalParking.activeSelf);
		Assert.False (Play.Obj ("FParking").activeSelf || car.Rcc_Canvas.activeSelf || car.Person.activeSelf);
		Assert.True (CarScript.isPlayerOut);

		// Resuming while the driver is out brings back the on-foot controls, not the driving
		// canvas.
		Play.Do ("click OnClickPause", "click OnResume");
		Assert.True (car.CharacterCon.activeSelf);
		Assert.False (car.Rcc_Canvas.activeSelf);
	}

	[Fact]
	public void OnFootWalkIdleRunAnimateAndTakingTheJointShowsItInHand ()
	{
		Play.Fresh ();
		Play.Level (1);
		Play.GetOut ();
		// Walk, idle and run set the character animator's bools, and idle clears move.
		Animator character = Play.Obj ("Character").GetComponent<Animator> ();
		Play.Do ("click walk");
		Assert.True (character.GetBool ("move"));
		Play.Do ("click idle", "click run");
		Assert.False (character.GetBool ("move"));
		Assert.True (character.GetBool ("run"));

		// Taking the joint activates the first Cylinder, so GameObject.Find returns that one, and
		// hides the joint on the ground and its button.
		Play.Do ("click OnTakeJoint");
		Assert.True (CharacterMovement.iSjointEnable);
		Assert.Same (Play.Script<CharacterMovement> ().Cylinder [0], GameObject.Find ("Cylinder"));
		Assert.False (Play.Obj ("JointOnGround").activeSelf);
		Assert.False (Play.Obj ("JointButton").activeSelf);
	}

	[Fact]
	public void CharacterReachingTheTractorPutsTheDriverBackInPulling ()
	{
		Play.Fresh ();
		Play.Level (1);
		Play.GetOut ();
		Play.BackIn ();
		CarScript car = Play.Script<CarScript> ();
		Assert.False (car.Character.activeSelf || CarScript.isPlayerOut || Play.Obj ("1").activeSelf || car.AfterConnectionArrow.activeSelf);
		Assert.True (car.Person.activeSelf && car.Camera.activeSelf && car.Rcc_Canvas.activeSelf && car.SlowJointConnectionInfo.activeSelf);
		Assert.True (car.PullingAnimator.GetBool ("IsPulling"));
		Assert.True (Play.Script<CharacterMovement> ().Cylinder [0].GetComponent<Animator> ().GetBool ("IsConnectionEnable"));
	}

	[Fact]
	public void JointReachingTheVehicleConnectsItAndTheArrowPointsAtTheFinalSpot ()
	{
		Play.Fresh ();
		Play.Level (1);
		Play.GetOut ();
		Play.BackIn ();
		Play.Do ("enter Cylinder ConnectedCarr", "wait 0.1");
		CarScript car = Play.Script<CarScript> ();
		Assert.True (OnTriggerJoint.isConnected);
		Assert.False (car.SlowJointConnectionInfo.activeSelf || car.Camera.activeSelf);
		Assert.Equal (326.3, car.Arrow.rotation.eulerAngles.y, 1);
	}

	[Theory]
	[InlineData (false, 0, 1)]
	[InlineData (true, 5, 5)]
	public void FinalSpotCountsOnlyWithTheJointAndCompletesTheLevel (bool adsUnlocked, int unlockBefore, int unlockAfter)
	{
		Play.Fresh ();
		PlayerPrefs.SetInt ("LevelUnlock", unlockBefore);
		if (adsUnlocked)
			PlayerPrefs.SetInt ("ADSUNLOCK", 1);
		Play.Level (1);
		Play.GetOut ();
		CarScript car = Play.Script<CarScript> ();
		// Without the joint the final spot shows no completion.
		Play.Do ("enter MainCar FinalParking", "wait 1");
		Assert.True (car.FinalParking.activeSelf);
		Assert.False (car.Complete.activeSelf);

		Play.Do ("exit MainCar FinalParking");
		Play.BackIn ();
		// While moving the slider stays below 1; 1.5 s still completes the level at time scale
		// 0.5, and 4.5 s more shows the complete panel at 0.0001.
		Play.Do ("enter Cylinder ConnectedCarr", "speed 5", "enter MainCar FinalParking", "wait 1");
		Assert.True (car.slider.value < 1);
		string output = Play.Output ("speed 0", "wait 1.5");
		Assert.True (car.Complete.activeSelf);
		Assert.False (car.FinalParking.activeSelf || car.Rcc_Canvas.activeSelf);
		Assert.Equal (0.5f, Time.timeScale);
		Assert.Equal (unlockAfter, PlayerPrefs.GetInt ("LevelUnlock"));
		output += Play.Output ("wait 4.5");
		Assert.True (car.LevelComplete.activeSelf);
		Assert.False (car.Complete.activeSelf);
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.Equal (!adsUnlocked, output.Contains ("Unity Ads interstitial shown"));
	}

	[Fact]
	public void CautionTriggersShowTheirTextFreezePlayAndGoAfterOnce ()
	{
		Play.Fresh ();
		Play.Level (2);
		Play.Do ("wait 0.5", "click OnCancelInfoPanel", "enter MainCar Level2Instruct");
		CarScript car = Play.Script<CarScript> ();
		Assert.True (car.FirstInfo.activeSelf);
		Assert.False (car.Rcc_Canvas.activeSelf);
		Assert.StartsWith ("Caution !  Reverse park", car.InfoText.text);
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.Null (GameObject.Find ("Level2Instruct"));

		Play.Do ("click OnCancelInfoPanel", "enter MainCar Level4Info");
		Assert.StartsWith ("Caution !  Push the car", car.InfoText.text);
		Assert.Null (GameObject.Find ("Level4Info"));
	}

	[Fact]
	public void CharacterOnFootRemovesTheLevel2Instruction ()
	{
		Play.Fresh ();
		Play.Level (2);
		Play.GetOut ();
		Play.Do ("enter Character Level2Instruct");
		Assert.Null (GameObject.Find ("Level2Instruct"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void GateOpensWhileTheTractorIsInsideIt ()
	{
		Play.Fresh ();
		Play.Level (1);
		Animator gate = Play.Obj ("Gate").GetComponent<Animator> ();
		Play.Do ("enter MainCar Gate");
		Assert.True (gate.GetBool ("IsGateOpen"));
		Play.Do ("exit MainCar Gate");
		Assert.False (gate.GetBool ("IsGateOpen"));
	}
}
