using UnityEngine;

public class hardPlayerMove : MonoBehaviour {
	public static hardPlayerMove _instance;
	public float hardMoveForce = 130f;															// speed of the move player
	public bool isGround = true;															// is ground?
	public float jumpVelocity = 20f;														// jump velocity
	private float h;																		// R and F
	private Animator anim;																	// reference the animator
	private Transform wallTran;																// wall transform
	public bool isWall;																		// is wall?
	public bool isSlide;     																// whether slid
	public bool isOver;																		// whether the level is over
	public GameObject gameoverMenu;															// reference the gameover menu
	public GameObject pauseButton;															// reference the pause button
	public bool isPause;																	// whether game is pause
	string mt2;
	public GameObject pauseMenu;															// reference the pause menu
	
	void Awake () {
		_instance = this;
	}
	
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	void Update () {
		
		// Same ramp as the normal mode: 0.01 per frame up to a cap of 200.
		if (hardMoveForce < 200) {
			hardMoveForce += 0.01f;
		} else if (hardMoveForce >= 200) {
			hardMoveForce = 200;
		}
		
		// Read in Update, which depends on the controller having set _instance in its Start first.
		if (hardGameController._instance.isHardOver) {
			hardMoveForce = 0;
		}
		
		// Get GetAxix for the arrow keys
		h = Input.GetAxis ("Horizontal");
		
		// apply moveForce
		if (!isSlide && !isOver) {
			rigidbody2D.AddForce (Vector3.right * hardMoveForce);
			anim.SetFloat ("horizontal", 0.8f);
			anim.SetFloat ("vertical", rigidbody2D.velocity.y);
			anim.SetBool ("isWall", isWall);
			anim.SetBool ("isGround", isGround);
		}
	}
	
	/// <summary>
	/// Only obstacle tags are handled; this class keeps no ground or wall state, so isGround and
	/// isWall stay at their inspector values.
	/// </summary>
	public void OnCollisionEnter2D (Collision2D col){		
		if (col.collider.tag == "greenObs" || col.collider.tag == "redObs"
		    || col.collider.tag == "blueObs" || col.collider.tag == "grayObs") {
			hardGameController._instance.isHardOver = true;
		}
		
	}
}
