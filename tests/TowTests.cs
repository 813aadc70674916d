using UnityEngine;
using Xunit;

public class TowTests
{
	[Fact]
	public void OnFootWalkIdleRunAnimateAndTakingTheJointShowsItInHand ()
	{
		Play.Fresh ();
		Play.Level (1);
		Play.GetOut ();
		Animator character = Play.Obj ("Character").GetComponent<Animator> ();
		Play.Do ("click walk");
		Assert.True (character.GetBool ("move"));
		Play.Do ("click idle", "click run");
		Assert.False (character.GetBool ("move"));
		Assert.True (character.GetBool ("run"));

		Play.Do ("click OnTakeJoint");
		Assert.True (CharacterMovement.iSjointEnable);
		Assert.Same (Play.Script<CharacterMovement> ().Cylinder [0], GameObject.Find ("Cylinder"));
		Assert.False (Play.Obj ("JointOnGround").activeSelf);
		Assert.False (Play.Obj ("JointButton").activeSelf);
	}
}
