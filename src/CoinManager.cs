using UnityEngine;

public class CoinManager : MonoBehaviour
{
    public static float startPos;
    public static float endPos;
    public float posYup;
    public float posYdown;
    public float posY;
    private Vector3 tmpPos;
    // Use this for initialization
    void Start()
    {
        // Stored in a static field, so every CoinManager shares the value and the last Start to
        // run wins.
        startPos = TransformController.pointRtransform.position.x;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
