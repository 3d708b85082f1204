using UnityEngine;

/// <summary>
/// Needs a legacy Animation component with a default clip to play.
/// </summary>
public class AnimObj : MonoBehaviour {
	
	
	void Start () {
		animation.Play();//Joue l'action de l'animation de base
		animation.wrapMode = WrapMode.Loop; // le met en boucle
	}
	

	void Update () {
		
		
	}
}
