using UnityEngine;

/// <summary>
/// Empty behaviour; its Update does nothing.
/// </summary>
public class btnScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
