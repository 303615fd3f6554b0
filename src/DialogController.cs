/*
 * Shows a text message in a dialog panel and shows a loading panel for a set number of seconds,
 * through one scene-wide instance reached via Instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialogController : MonoBehaviour
{

    public static DialogController Instance;
    public GameObject Dialog;
    public GameObject baseDialog;
    public GameObject panelLoad;
    void Awake()
    {
        // A second copy is destroyed at once, so Instance keeps pointing at the first one.
        if (Instance)
        {
            DestroyImmediate(gameObject);

        }
        else
        {
            Instance = this;
        }
    }
    public void ShowDialog(string text)
    {
        baseDialog.SetActive(true);
        Dialog.gameObject.GetComponent<Text>().text = text;
    }
    public void Back()
    {
        baseDialog.SetActive(false);
    }
    public void EnablePanelLoad(float time)
    {
        panelLoad.SetActive(true);
        StartCoroutine(DisablePanelLoad(time));
    }
    IEnumerator DisablePanelLoad(float time)
    {
        yield return new WaitForSeconds(time);
        panelLoad.SetActive(false);
    }
}
