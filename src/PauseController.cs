/*
 * Button handlers for the pause menu; showPauseMenu also sets the shared PlayerMove instance's
 * isPause flag, and replayButton reloads scene index 1.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {

	public GameObject pauseMenu;

	// Use this for initialization
	void Start () {
	
	}

	public void showPauseMenu () {
		PlayerMove._instance.isPause = true;
		pauseMenu.SetActive(true);
	}

	public void replayButton () {
		Application.LoadLevel(1);
	}

	public void exitGame () {
		Application.Quit();
	}

	public void moreGame () {

	}

	public void cancel () {
		pauseMenu.SetActive(false);
	}
}
