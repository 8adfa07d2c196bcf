/*
 * Keeps the object across scene loads, then destroys it about five seconds after updating starts.
 */
using UnityEngine;

[System.Serializable]
public class PlayEntrySound : MonoBehaviour
{
	public PlayEntrySound() {}
	public virtual void Awake()
	{
		Object.DontDestroyOnLoad(gameObject);
	}
	
	public virtual void Update()
	{
		// Called every frame; the first call's timer runs out first.
		Object.Destroy(gameObject, 5.0f);
	}

	public virtual void Main() {}
}
