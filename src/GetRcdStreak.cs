/*
 * When loaded, shows the recorded streak as plain digits in this TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class GetRcdStreak : MonoBehaviour {
	
	public virtual void Awake () {
		((TextMesh)(gameObject.GetComponent(typeof(TextMesh)))).text = Com.rcdStreak.ToString();
	}
	
	public virtual void Main () {
	}
	
} // GetRcdStreak
