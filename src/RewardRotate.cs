using UnityEngine;

public class RewardRotate : MonoBehaviour {

	public float rotateSpeed = 10.0f;	// the velocity
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotate
		transform.Rotate (-Vector3.forward * rotateSpeed * Time.deltaTime);

	}

	public void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			Destroy(gameObject);
			// Called after Destroy, which only takes effect at frame end, so this still runs.
			AudioManager._instance.playCollidable();
		}
	}
}
