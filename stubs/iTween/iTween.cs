// Stand-in for the iTween animation library: only MoveTo and Stop (LevelObjs); a move is linear, on the frame loop.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
	}

	// MoveTo is the only kind of tween here, so every tween on the object is cancelled.
	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, Mathf.Min(1f, elapsed / time));
		if (elapsed >= time)
			Destroy(this);
	}
}
