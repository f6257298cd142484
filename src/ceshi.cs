using UnityEngine;

public class ceshi : MonoBehaviour {

	public GameObject[] obs;
	int type;

	// Use this for initialization
	void Start () {
	
		// Picks one prefab at random, excluding obs.Length; an empty array throws on indexing.
		type = Random.Range(0, obs.Length);

		GameObject obClone = Instantiate(obs[type], transform.position, Quaternion.identity) as GameObject;
		// Parents to this object's parent, so the spawned obstacle is a sibling of this spawner.
		obClone.transform.parent = transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
