/*
 * On creation, plays one of two demo animation orders; Random.Range(0, 2) returns 0 or 1. Destroys
 * itself when Com.titleLevel reaches 12. The Activate methods spawn the two demo objects.
 */
using UnityEngine;

[System.Serializable]
public class DemoAnimeController : MonoBehaviour {

	public GameObject demoAnime1;
	public GameObject demoAnime2;
	private int order;

	public virtual void Awake () {
		order = Random.Range(0, 2);
		if (order == 0) {
			animation.Play("DemoAnimeOrder1");
			return;
		}
		animation.Play("DemoAnimeOrder2");
	}
	
	public virtual void Update () {
		if (Com.titleLevel == 12) {
			Destroy(gameObject);
		}
	}
	
	public virtual void ActivateDemoAnime1 () {
		Instantiate(demoAnime1);
	}
	
	public virtual void ActivateDemoAnime2 () {
		Instantiate(demoAnime2);
	}

	public virtual void Main () {
	}
	
}
