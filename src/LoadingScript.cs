using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The "Loading" scene between the menu and gameplay. isGamplay true goes back to the menu (home,
/// next level); false goes on to gameplay (a level chosen, restart).
/// </summary>
public class LoadingScript : MonoBehaviour
{
	public static bool isGamplay;

	void Start ()
	{
		if (isGamplay)
			SceneManager.LoadScene("MainMenu");
		else
			SceneManager.LoadScene("Gameplay");
	}
}
