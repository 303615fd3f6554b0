// Stand-in for the Reporter in-game log viewer: only OnGUIDraw, which ReporterGUI forwards to; it draws nothing here.
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public void OnGUIDraw()
	{
	}
}
