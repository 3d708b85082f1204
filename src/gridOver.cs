/*
 * Shows this object green while the mouse hovers over it, and hides it once the mouse leaves.
 */
using UnityEngine;

public class gridOver : MonoBehaviour {

	public gridOver()
	{
		//Constructor
	}
	void OnMouseOver()
        {
                // Unity calls this every frame while the pointer stays over the object's collider.
                gameObject.renderer.material.color = Color.green;
                gameObject.renderer.enabled = true;
        }
        void OnMouseExit()
        {
                gameObject.renderer.material.color = Color.white;
                gameObject.renderer.enabled = false;
        }
}
