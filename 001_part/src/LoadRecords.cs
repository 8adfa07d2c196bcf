using UnityEngine;

[System.Serializable]
public class LoadRecords : MonoBehaviour {

	public string dataFile;
	public int scoreh;

	public LoadRecords () {
		dataFile = "doesn000.sav";
	}
	
	/// <summary>
	/// Both records are zeroed first, and titleLevel -1 is set after the load call.
	/// </summary>
	public virtual void Awake () {
		
		Com.rcdScore = 0;
		Com.rcdStreak = 0;

		ES2.Load<int>(dataFile);

		Com.titleLevel = -1;
	}
	
	public virtual void Main () {
	}
	
}
