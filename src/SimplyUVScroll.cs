/*
 * Scrolls the renderer's material texture offset by scrollSpeed, updating only once every
 * timeInterval seconds.
 */
using UnityEngine;

public class SimplyUVScroll : MonoBehaviour {
    private Material myMaterial;
    public Vector2 scrollSpeed;
    public float timeInterval = 0.0625f; // (1.0f / 16);
    private float timeLeft;
    private float offsetX = 0.0f;
    private float offsetY = 0.0f;

    // Use this for initialization
    void Start() {
        // Disabling the component stops Update from running, so it never writes to a missing
        // material.
        if (renderer == null) {
            Debug.Log("simplyUV.Start renderer is null");
            enabled = false;
            return;
        }
        myMaterial = renderer.material;
        if (myMaterial == null) {
            Debug.Log("simplyUV.Start myMaterial is null");
            enabled = false;
            return;
        }
    }

    // Update is called once per frame
    void Update() {
        if (timeLeft > 0.0f) {
            timeLeft -= Time.deltaTime;
            return;
        }

        // At 60 fps, each frame is about 0.0167 s, so a 0.0625 s interval fires roughly every
        // fourth or fifth frame.
        timeLeft = timeInterval;

        // Each step adds speed times this one frame's deltaTime, not times the whole interval.
        offsetX += scrollSpeed.x * Time.deltaTime;
        offsetY += scrollSpeed.y * Time.deltaTime;
        myMaterial.mainTextureOffset = new Vector2(offsetX, offsetY);
    }
}
