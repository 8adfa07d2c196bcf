using UnityEngine;

[System.Serializable]
public class LoadRecords : MonoBehaviour {

	public string dataFile;
	public int scoreh;

	public LoadRecords () {
		dataFile = "doesn000.sav";
	}
	
	/// <summary>
	/// Both records are zeroed first, and titleLevel -1 is set after the loads.
	/// </summary>
	public virtual void Awake () {
		
		Com.rcdScore = 0;
		Com.rcdStreak = 0;

		if (ES2.Exists(dataFile + "?tag=rcdScore"))
			Com.rcdScore = ES2.Load<int>(dataFile + "?tag=rcdScore");
		if (ES2.Exists(dataFile + "?tag=rcdStreak"))
			Com.rcdStreak = ES2.Load<int>(dataFile + "?tag=rcdStreak");

		Com.titleLevel = -1;
	}
	
	public virtual void Main () {
	}
	
}
