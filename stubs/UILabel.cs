// Stand-in for NGUI's UILabel, outside code that no registry serves: it only holds its text.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
