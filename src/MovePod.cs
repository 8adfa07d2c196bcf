/*
 * Moves the pod by chasing a target transform. Start finds the scene objects PodTargetGoal and
 * PodTarget and places the target at the pod's x, height 1 and z -4.2. In phase 0, only the target
 * moves, easing quickly toward a point 2 units above the goal. When the target's vertical speed
 * drops below 0.5, phase 1 begins: the target settles onto the goal more slowly and the pod eases
 * after it. Every frame the pod turns to face the target.
 */
using UnityEngine;

[System.Serializable]
public class MovePod : MonoBehaviour {

	private GameObject goalObject;
	private Transform goal;
	private GameObject targetObject;
	private Transform target;
	public float podST = 0.5f;
	public float tgtSTA = 0.05f;
	public float tgtSTB = 0.3f;
	private float podVlX;
	private float podVlY;
	private float podVlZ;
	private float tgtVlX;
	private float tgtVlY;
	private float tgtVlZ;
	private float tgtX;
	private float tgtY;
	private float tgtZ;
	private float podX;
	private float podY;
	private float podZ;
	private int progress;

	public virtual void Start () {
		goalObject = GameObject.Find("PodTargetGoal");
		goal = goalObject.transform;
		
		targetObject = GameObject.Find("PodTarget");
		target = targetObject.transform;

		target.position = new Vector3(transform.position.x, 1.0f, -4.2f);
	}
	
	public virtual void Update () {
		
		if( progress == 0 ) {
			// SmoothDamp keeps each axis's velocity in its ref field between frames. With tgtSTA
			// at 0.05, this approach takes only a fraction of a second.
			tgtX = Mathf.SmoothDamp(target.position.x, goal.position.x, ref tgtVlX, tgtSTA);
			tgtY = Mathf.SmoothDamp(target.position.y, ( goal.position.y + 2.0f ), ref tgtVlY, tgtSTA);
			tgtZ = Mathf.SmoothDamp(target.position.z, goal.position.z, ref tgtVlZ, tgtSTA);
			target.position = new Vector3(tgtX, tgtY, tgtZ);
			
			// Only vertical speed is tested, so x and z may still be moving when phase 1 begins.
			if(!(Mathf.Abs(tgtVlY) >= 0.5f)) {
				progress = 1;
			}
		} else {
			if( progress == 1 ) {
				tgtX = Mathf.SmoothDamp(target.position.x, goal.position.x, ref tgtVlX, tgtSTB);
				tgtY = Mathf.SmoothDamp(target.position.y, goal.position.y, ref tgtVlY, tgtSTB);
				tgtZ = Mathf.SmoothDamp(target.position.z, goal.position.z, ref tgtVlZ, tgtSTB);
				target.position = new Vector3(tgtX, tgtY, tgtZ);
				// With podST at 0.5, the pod trails the target, which is itself still easing down
				// from 2 units above the goal.
				podX = Mathf.SmoothDamp(transform.position.x, target.position.x, ref podVlX, podST);
				podY = Mathf.SmoothDamp(transform.position.y, (target.position.y), ref podVlY, podST);
				podZ = Mathf.SmoothDamp(transform.position.z, target.position.z, ref podVlZ, podST);
				transform.position = new Vector3(podX, podY, podZ);
			}
		}
		
		transform.LookAt(target);
	}
	
	public virtual void Main () {
	}
	
} // MovePod
