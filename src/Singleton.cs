using UnityEngine;

/// <summary>
/// One instance of T for the whole game: the first use of Instance makes a GameObject with T on it
/// and keeps it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
