using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it changes nothing at run time.
/// </summary>
public class TextScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
