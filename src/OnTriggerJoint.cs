using UnityEngine;

/// <summary>
/// On the vehicle to be pulled. The joint (the object named "Cylinder") reaching it marks it
/// connected; every level starts unconnected.
/// </summary>
public class OnTriggerJoint : MonoBehaviour {

	public static bool isConnected;

	void Start ()
	{
		isConnected = false;
	}

	void OnTriggerEnter(Collider info)
	{
		if (info.gameObject.name == "Cylinder")
		{
			isConnected = true;
			Debug.Log("Joint Connected");
		}
	}
}
