/*
 * Scrolls the main texture sideways at speed per second, wrapping the offset into 0 to 1, and
 * freezes while the panda is dead.
 */
using UnityEngine;

public class QuadControl : MonoBehaviour {
    public float speed;
    private Renderer render;

	void Awake () {
        render = GetComponent<Renderer>();	
	}

    void OnEnable () {
        // Uses sharedMaterial, so every renderer sharing this material is reset and scrolled too.
        render.sharedMaterial.SetTextureOffset("_MainTex", Vector3.zero);
    }
	
	void FixedUpdate () {
        if (PandaController.stage != PandaController.StagePanda.Die)
        {
            float offset = Mathf.Repeat(Time.timeSinceLevelLoad * speed, 1f);
            render.sharedMaterial.SetTextureOffset("_MainTex", Vector3.right * offset);
        }
	}
}
