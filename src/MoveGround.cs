/*
 * Loops a ground sprite endlessly: Start measures its width, and Update moves it ahead once it
 * falls behind the camera.
 */
using UnityEngine;

public class MoveGround : MonoBehaviour {
    private float spriteWith;
    public Transform cameraTransform;

	// Use this for initialization
	void Start () {
        SpriteRenderer spriteRenderer = this.GetComponent(typeof(Renderer)) as SpriteRenderer;
        spriteWith = spriteRenderer.sprite.bounds.size.x;	
	}
	
	// Update is called once per frame
	void Update () {
        if (this.transform.position.x + spriteWith < cameraTransform.position.x)
        {
            Vector3 newPosition = this.transform.position;
            // For example, with a width of 10 at x 0, once the camera passes 10 the sprite moves
            // to x 30.
            newPosition.x += 3f * spriteWith;
            this.transform.position = newPosition;
        }
	}
}
