/*
 * Shows the player's distance from a fixed start each frame; once hardPlayerMove sets isHardOver
 * on obstacle contact, it opens the over menu and keeps the best distance in PlayerPrefs.
 */
using UnityEngine;

public class hardGameController : MonoBehaviour {
	public static hardGameController _instance;  			// reference the gamecontroller
	public float hardDistance;
	Transform player;
	public bool isHardOver; 									// whether the gamelevel is over

	public UILabel hardDisLabel; 								// reference the distance
	public float oldHardDistance;
	public UILabel recordHardLabel; 							// reference the record distance

	public GameObject overMenu;

	// Use this for initialization
	void Start () {
	
		_instance = this;
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The start is x = -48.1, so a player at x = 1.9 reads 50.00.
		hardDistance = player.position.x - (-48.1f);
		hardDisLabel.text = "当前记录: " + hardDistance.ToString ("f2");
		
		// This runs every frame while over; the stored best only grows, since the larger of the
		// saved and current distance is written back.
		if (isHardOver) {
			overMenu.SetActive(true);
			if(PlayerPrefs.HasKey("bestHardDistance")) {
				oldHardDistance = PlayerPrefs.GetFloat("bestHardDistance");
			}
			if(oldHardDistance < hardDistance) {
				oldHardDistance = hardDistance;
			}
			PlayerPrefs.SetFloat("bestHardDistance", oldHardDistance);
			recordHardLabel.text = "当前记录: " + hardDistance.ToString ("f2") 
					+ "\n\n最好记录: " + oldHardDistance.ToString ("f2");
		}
	}

	public void playAgain () {
		Application.LoadLevel (Application.loadedLevel);
	}

	public void quitGame () {
		Application.Quit ();
	}

	public void returnGame () {
		Application.LoadLevel (0);
	}
}
