using UnityEngine;

public class GameController : MonoBehaviour {
	public static GameController _instance;  				// reference the gamecontroller
	public bool isOver;										// whether the level is over

	void Awake () {
		_instance = this;
	}
}
