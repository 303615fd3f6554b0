using UnityEngine;

/// <summary>
/// Publishes the runner and the level's reference points, set in the inspector, for the other scripts.
/// </summary>
public class TransformController : MonoBehaviour
{
	public Transform player, pointR, pointL, pointD, pointCenterPlayer;

	public static Transform playerTransform, pointRtransform, pointLtransform, pointDtransform, pointCenterPlayerTransform;

	void Awake ()
	{
		playerTransform = player;
		pointRtransform = pointR;
		pointLtransform = pointL;
		pointDtransform = pointD;
		pointCenterPlayerTransform = pointCenterPlayer;
	}
}
