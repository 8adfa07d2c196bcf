/*
 * When loaded, shows the recorded score in this TextMesh, zero-padded to seven digits.
 */
using UnityEngine;

[System.Serializable]
public class GetRcdScore : MonoBehaviour {

	public virtual void Awake () {
		((TextMesh)(gameObject.GetComponent(typeof(TextMesh)))).text = Com.rcdScore.ToString("0000000");
	}
	
	public virtual void Main () {
	}
	
} // GetRcdScore
