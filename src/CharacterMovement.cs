/*
 * Drives the character's walk and run animator flags and lets the player take a joint object
 * chosen by the selected level. Start picks that object from Cylinder by level number, and
 * OnTakeJoint later shows it and sets the shared flag iSjointEnable.
 */
using UnityEngine;
using UnityEngine.UI;
public class CharacterMovement : MonoBehaviour {
	
	public Text TextArea;
	public GameObject TextHandler;
		#region  character controller

		public string[] TextArray;
		int i = 0;
		public GameObject Rcc_Canvas;


		#endregion

		#region joint controller{

		GameObject joint;
		public GameObject JointButton;
		public GameObject TakeJointButton;
		/// <summary>
		/// Static, so one value is shared by every instance and read by other scripts. Only
		/// OnTakeJoint sets it true.
		/// </summary>
		public static bool iSjointEnable;
		Animator animator;
		public GameObject Joint;

		public int Levels;
		public GameObject[] Cylinder;
		#endregion
	public void Start()
	{
	
		joint = GameObject.FindGameObjectWithTag ("Joint");

		animator = GetComponent<Animator> ();
		// Levels 4 and 10 have no branch, nor do levels above 17, so for them Joint keeps its
		// Inspector value. Level 11 maps to Cylinder[8] because two levels are skipped.
		Levels = GameplayHandler.SelectedLevel;
		if (Levels == 1 ) {

			Joint = Cylinder [0];
		} else if (Levels == 2) {

			Joint = Cylinder [1];
		} else if (Levels == 3) {

			Joint = Cylinder [2];
		} else if (Levels == 5) {

			Joint = Cylinder [3];
		} else if (Levels == 6) {

			Joint = Cylinder [4];
		} else if (Levels == 7) {

			Joint = Cylinder [5];
		} else if (Levels == 8) {

			Joint = Cylinder [6];
		} else if (Levels == 9) {

			Joint = Cylinder [7];
		}
		else if (Levels == 11) {

			Joint = Cylinder [8];
		}
		else if (Levels == 12) {

			Joint = Cylinder [9];
		}
		else if (Levels == 13) {

			Joint = Cylinder [10];
		}
		else if (Levels == 14) {

			Joint = Cylinder [11];
		}
		else if (Levels == 15) {

			Joint = Cylinder [12];
		}
		else if (Levels == 16) {

			Joint = Cylinder [13];
		} else if (Levels == 17) {

			Joint = Cylinder [14];
		} 



	}

	public void walk()
	{
		animator.SetBool ("move", true);
	}

	public void idle()
	{
			animator.SetBool ("move", false);
	}

	public void run()
	{
		animator.SetBool ("run", true);

	}

	void Update () {
		
	}
		
	/// <summary>
	/// Start must run first, since joint and Joint are assigned there.
	/// </summary>
	public void OnTakeJoint()
	{
		Joint.SetActive (true);

		iSjointEnable = true;
		joint.SetActive (false);
		JointButton.SetActive (false);

	}

	/// <summary>
	/// Destroying the trigger means it can only fire once.
	/// </summary>
	void OnTriggerEnter(Collider info)
	{
		if (info.gameObject.tag == "Level2Instruct") {
			Destroy (info.gameObject);
		}
	}

}
