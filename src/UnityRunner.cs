using UnityEngine;

/// <summary>
/// Runs coroutines for the scripts, on a game object of its own.
/// </summary>
public class UnityRunner : MonoBehaviour
{
	private static UnityRunner instance;

	public static UnityRunner Instance
	{
		get { return instance ?? (instance = new GameObject("UnityRunner").AddComponent<UnityRunner>()); }
	}
}
