/*
 * Records the most recently awakened instance in a static field and plays the collect clip at its
 * position.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager _instance;
	public AudioClip collidable;							// the collect sound

	void Awake () {
		_instance = this;
	}

	public void playCollidable () {
		AudioSource.PlayClipAtPoint(collidable, transform.position);
	}
}
