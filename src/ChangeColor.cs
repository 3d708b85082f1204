using UnityEngine;

public class ChangeColor : MonoBehaviour {
	
	private Color blanc, rouge, bleu, jaune, vert, violet, orange, noir;
	private Collider paintInfo; // les infos de la peinture
	/// <summary>
	/// Codes: 0 white, 1 red, 2 blue, 3 yellow, 4 green, 5 violet, 6 orange, 7 black. Static and
	/// shared with DestroyObstacles and FallingPlatforms, it keeps its value across scene loads, so
	/// death and level end reset it to 0.
	/// </summary>
	public static int ballColor = 0;
	public GameObject changeColorParticle;
	public AudioClip paintSound;
	
	void Start () {
		// on associe une des 8 couleurs possibles aux variables
		blanc = Color.white;
		rouge = Color.red;
		bleu = Color.blue;
		jaune = Color.yellow;
		vert = Color.green;
		noir = Color.black;
		// Color addition is per component, alpha included: red + blue = (1, 0, 1, 2).
		violet = Color.blue+Color.red;
		orange = Color.yellow+Color.red;
	}
	
	void OnTriggerEnter(Collider objetInfo){ // quand on trigger une peinture
		// Matched by exact object name, and the tag then picks the colour. A paint with an unknown
		// tag plays the sound but stays in place.
		if (objetInfo.gameObject.name == "peinture") { // si on trigger un objet appelé "peinture"
			audio.PlayOneShot(paintSound);
			paintInfo = objetInfo; //on prend les infos de la peinture dans "paintInfo"
			paintMix (); // on vérifie la couleur de paintInfo
		}
	}
	
	/// <summary>
	/// A primary onto another primary gives the secondary. The same primary again keeps it.
	/// Anything onto a secondary or black gives black (7).
	/// </summary>
	void paintMix(){ // function qui gere les couleurs possibles grace aux tags
		
		if (paintInfo.gameObject.tag=="rouge") { // si l'objet a le tag rouge
			if(ballColor == 3){ // si la boule est jaune
				renderer.material.color = orange; // on devient orange
				Destroy(paintInfo.gameObject); // on detruit la peinture
				ballColor = 6; // le chiffre de l'orange
			}else if(ballColor == 2){ // si la boule est bleue on devient violet
				renderer.material.color = violet; 
				Destroy(paintInfo.gameObject);
				ballColor = 5; // chiffre du violet
			}else if(ballColor >= 4){ // si la boule est verte, violette, orange ou noire
				renderer.material.color = noir; // elle devient noire
				Destroy(paintInfo.gameObject);
				ballColor = 7;
			}else{ //sinon elle devient rouge
				renderer.material.color = rouge;
				Destroy(paintInfo.gameObject);
				ballColor = 1;
			}
		}
		
		if (paintInfo.gameObject.tag=="bleu") {
			if(ballColor == 1){
				renderer.material.color = violet;
				Destroy(paintInfo.gameObject);
				ballColor = 5;
			}else if(ballColor == 3){
				renderer.material.color = vert;
				Destroy(paintInfo.gameObject);
				ballColor = 4;
			}else if(ballColor >= 4){
				renderer.material.color = noir;
				Destroy(paintInfo.gameObject);
				ballColor = 7;
			}else{
				renderer.material.color = bleu;
				Destroy(paintInfo.gameObject);
				ballColor = 2;
			}
		}
		
		if (paintInfo.gameObject.tag=="jaune") {
			if(ballColor == 1){
				renderer.material.color = orange;
				Destroy(paintInfo.gameObject);
				ballColor = 6;
			}else if(ballColor == 2){
				renderer.material.color = vert;
				Destroy(paintInfo.gameObject);
				ballColor = 4;
			}else if(ballColor >= 4){
				renderer.material.color = noir;
				Destroy(paintInfo.gameObject);
				ballColor = 7;
			}else{
				renderer.material.color = jaune;
				Destroy(paintInfo.gameObject);
				ballColor = 3;
			}
		}
		
		if (paintInfo.gameObject.tag=="vert") {
			// Any non-white ball turns black, even a green ball hit by green.
			if(ballColor > 0){
				renderer.material.color = noir;
				Destroy(paintInfo.gameObject);
				ballColor = 7;
			}else{
				renderer.material.color = vert;
				Destroy(paintInfo.gameObject);
				ballColor = 4;
			}
		}
		
		if (paintInfo.gameObject.tag=="violet") {
			if(ballColor > 0){
				renderer.material.color = noir;
				Destroy(paintInfo.gameObject);
				ballColor = 7;
			}else{
				renderer.material.color = violet;
				Destroy(paintInfo.gameObject);
				ballColor = 5;
			}
		}
		
		if (paintInfo.gameObject.tag=="orange") {
			if(ballColor > 0){
				renderer.material.color = noir;
				Destroy(paintInfo.gameObject);
				ballColor = 7;
			}else{
				renderer.material.color = orange;
				Destroy(paintInfo.gameObject);
				ballColor = 6;
			}
		}
		
		// Black paint always wins. White paint below is the only way back to 0, besides death or
		// level end.
		if (paintInfo.gameObject.tag=="noir") {
			renderer.material.color = noir;
			Destroy(paintInfo.gameObject);
			ballColor = 7;
		}
		
		if (paintInfo.gameObject.tag=="blanc") {
			renderer.material.color = blanc;
			Destroy(paintInfo.gameObject);
			ballColor = 0;
		}
		
	}
}
