/*
 * In the loading scene, Start passes the GamePlay load to SceneFading's asynchronous loader.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {

	public Scrollbar scroll;
	private AsyncOperation asy;

	private void Start()
	{
		SceneFading.Instance.LoadLevelAsync("GamePlay");
	}
}
