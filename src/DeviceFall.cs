/*
 * Once Com.knockOut is set, shows the device mask and plays the default animation. Setting
 * progress to -1 keeps this from happening again.
 */
using UnityEngine;

[System.Serializable]
public class DeviceFall : MonoBehaviour {

	public GameObject deviceMask;
	private int progress;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		
		if(( progress == 0 ) && Com.knockOut ) {
			progress = 1;
		}

		if( progress == 1 ) {
			deviceMask.SetActive(true);
			animation.Play();
			progress = -1;
		}
	}
	
	public virtual void Main () {
	}
	
} // DeviceFall
