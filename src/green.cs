using UnityEngine;

public class green : MonoBehaviour {

	public SpriteRenderer greenRender;
	Color color;

	// Use this for initialization
	void Start () {
		
		// Overrides whatever colour the sprite had in the scene.
		color = Color.green;
		greenRender.color = color;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
