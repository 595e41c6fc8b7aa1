/*
 * Lazy shared instance: the first Instance call finds an existing T in the scene or creates a
 * GameObject carrying one, then marks it to survive scene loads.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
