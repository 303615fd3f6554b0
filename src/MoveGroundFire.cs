/*
 * Each physics step moves an object toward the player's x plus offsetX. It keeps its starting z
 * and its current y. offsetX and the PetCutGround object are driven by
 * GameManager.Instance.numberHurt and PandaController.stage. Hurt level 2 runs a timed phase that
 * widens the offset and then narrows it. Level 3 widens it with no timer. The Fast, BatFly and New
 * stages hide the pet and restore an offset of 3.
 */
using UnityEngine;

public class MoveGroundFire : MonoBehaviour {
    private Transform transfromPosition;
    private Vector3 targetPos;
    private float y;
    private float z;
    private float time;

    public GameObject PetCutGround;
    public float offsetX = 3f;
    public bool isFollowing { get; set; }

	// Use this for initialization
	void Start () {
        transfromPosition = this.GetComponent<Transform>();
        y = transfromPosition.position.y;
        z = transfromPosition.position.z;

        isFollowing = true;
	}
	
	void FixedUpdate () {
        // After death nothing runs, so the object, offset and pet keep their last state.
        if(PandaController.stage == PandaController.StagePanda.Die)
        {
            return;
        }

        if (PandaController.stage != PandaController.StagePanda.New)
        {
            // y is re-read each step, so the lerp never changes height and only x moves.
            y = transfromPosition.position.y;
            if (isFollowing)
            {
                targetPos.x = TransformController.playerTransform.position.x + offsetX;
                targetPos.y = y;
                targetPos.z = z;
            }
            // Each step covers a quarter of the remaining gap; when isFollowing is false the
            // object heads for the last target it was given.
            this.transform.position = Vector3.Lerp(this.transform.position, targetPos, 0.25f);
        }

        if (GameManager.Instance.numberHurt == 2)
        {
            // bi hu cu
            if (!PetCutGround.activeInHierarchy)
            {
                PetCutGround.SetActive(true);
            }

            if (PandaController.stage != PandaController.StagePanda.Fast && PandaController.stage != PandaController.StagePanda.BatFly)
            {
                time += Time.deltaTime;
            }
            else
            {
                time += 4f * Time.deltaTime;
            }
            // For example, the offset rises by 2 per second from 3 and caps at 5 after one second.
            // Once time reaches 8 it falls by 1 per second, reaching 3 about two seconds later.
            // That ends the phase by resetting the hurt level to 1 and the timer to 0.
            if (time < 8f)
            {
                offsetX += 2f * Time.deltaTime;
                if (offsetX > 5f)
                {
                    offsetX = 5f;
                }
            }
            else
            {
                offsetX -= 1f * Time.deltaTime;
                if (offsetX < 3f)
                {
                    offsetX = 3f;
                    GameManager.Instance.numberHurt = 1;
                    time = 0f;
                    if (PetCutGround.activeInHierarchy)
                    {
                        PetCutGround.SetActive(false);
                    }
                }
            }
        }

        // Fast or BatFly ends an active pet phase at once, resetting the offset, hurt level and
        // timer together.
        if (PandaController.stage == PandaController.StagePanda.Fast || PandaController.stage == PandaController.StagePanda.BatFly)
        {
            if (PetCutGround.activeInHierarchy)
            {
                PetCutGround.SetActive(false);
                offsetX = 3f;
                GameManager.Instance.numberHurt = 1;
                time = 0;
            }
        }

        if (GameManager.Instance.numberHurt == 3)
        {
            // mma bi hu day cu
            if (!PetCutGround.activeInHierarchy)
            {
                PetCutGround.SetActive(true);
            }
            // The offset climbs by 4 per second to a cap of 8.
            offsetX += 4f * Time.deltaTime;
            if (offsetX >= 8f)
            {
                offsetX = 8f;
            }
        }

        // In the New stage the follow block above is skipped, so the object stays put while the
        // pet is hidden and the offset is held at 3.
        if (PandaController.stage == PandaController.StagePanda.New)
        {
            if (PetCutGround.activeInHierarchy)
            {
                PetCutGround.SetActive(false);
            }
            offsetX = 3f;
        }
	}
}
