using UnityEngine;

public class HardCeshi : MonoBehaviour {

	public GameObject[] hardObs;
	int type;

	// Use this for initialization
	void Start () {

		// Random.Range with int arguments excludes the upper bound, so any index is valid; an
		// empty hardObs array throws on the next line.
		type = Random.Range(0, hardObs.Length);

		GameObject obClone = Instantiate(hardObs[type], transform.position, Quaternion.identity) as GameObject;
		obClone.transform.parent = transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
