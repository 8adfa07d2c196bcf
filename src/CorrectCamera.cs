/*
 * Each frame moves the object a deltaTime fraction of the remaining distance toward posGoal, so it
 * slows as it nears the goal.
 */
using UnityEngine;

[System.Serializable]
public class CorrectCamera : MonoBehaviour {

	public Vector3 posGoal;
	public Vector3 rotGoal;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		transform.position += (posGoal - transform.position) * Time.deltaTime;
	}
	
	public virtual void Main () {
	}
	
} // CorrectCamera
