using UnityEngine;

public class PlayerMove : MonoBehaviour {
	public static PlayerMove _instance;
	public float moveForce = 130f;															// speed of the move player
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

		// Ramps by 0.01 per frame, so reaching 200 from 130 takes 7000 frames and depends on frame
		// rate.
		if (moveForce < 200) {
			moveForce += 0.01f;
		} else if (moveForce >= 200) {
			moveForce = 200;
		}

		// Runs after the ramp so a finished game holds the force at zero every frame.
		if (GameController._instance.isOver) {
			moveForce = 0;
		}

		// Get GetAxix for the arrow keys
		h = Input.GetAxis ("Horizontal");

		// apply moveForce
		if (!isSlide && !isOver) {
			rigidbody2D.AddForce (Vector3.right * moveForce);
			anim.SetFloat ("horizontal", 0.8f);
			anim.SetFloat ("vertical", rigidbody2D.velocity.y);
			anim.SetBool ("isWall", isWall);
			anim.SetBool ("isGround", isGround);
		}

		// Sliding ends once the player leaves the wall or touches ground while on it, which lets
		// the forward force resume.
		if (isWall && isGround || !isWall) {
			isSlide = false;
		}

		// show gameover menu
		if (isOver) {
			// Zero gravity stops the body falling under the game-over menu; the menus are re-set
			// every frame while isOver is true.
			rigidbody2D.gravityScale = 0;
			gameoverMenu.SetActive(true);
			pauseButton.SetActive(false);
			pauseMenu.SetActive(false);
		}

	}

	public void OnCollisionEnter2D (Collision2D col){
		if (col.collider.tag == "ground") {
			isGround = true;
		}
		if (col.collider.tag == "wall") {
			isWall = true;
			// Stopping the body and using a lower gravity (6 against 10 after leaving) makes the
			// player cling and slide down the wall.
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.gravityScale = 6;
			wallTran = col.transform; 
		}
		if (col.collider.tag == "greenObs" || col.collider.tag == "redObs"
						|| col.collider.tag == "blueObs" || col.collider.tag == "grayObs") {
			GameController._instance.isOver = isOver = true;
		}

	}

	public void OnCollisionExit2D (Collision2D col){
		if (col.collider.tag == "ground") {
			isGround = false;
		}
		if (col.collider.tag == "wall") {
			isWall = false;
			rigidbody2D.gravityScale = 10;
		}

	}

	public void onChangeDir () {
		isSlide = true;
		
		// Turns only once a wall has been touched; the sprite faces away from the wall.
		if (wallTran == null) return;
		if (transform.position.x > wallTran.position.x) {
			transform.localScale = new Vector3(1, 1, 1);
		} else {
			transform.localScale = new Vector3(-1, 1, 1);
		}
	}
}
