using UnityEngine;

public class FogColor : MonoBehaviour {
	
	public bool isred;

	// Use this for initialization
	void Start () { // on change la couleur du brouillard en fonction de si isred est vrai ou faux sans Unity
		if(!isred){
			RenderSettings.fogColor = Color.green;
		}else{
			RenderSettings.fogColor = Color.red;
		}
		
		// Fog settings are global to the scene, so this overrides the lighting values.
		RenderSettings.fogDensity = 0.015f;
	
	}

}
