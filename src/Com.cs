/*
 * Shared game state kept in static fields, which the block, pod, camera, title and result-window
 * scripts all read and write.
 */
using UnityEngine;

[System.Serializable]
public class Com : MonoBehaviour {

	[System.NonSerialized]
	public static int titleLevel;			// タイトルレベル
	[System.NonSerialized]
	public static int titleCursor;			// タイトルスクリーンの状態に関する変数
	[System.NonSerialized]
	public static float hitPoint;				// 残り時間（HP）に関する変数
	[System.NonSerialized]
	public static int score;				// スコアに関する変数
	[System.NonSerialized]
	public static int streak;				// 連続正解調整に関する変数
	[System.NonSerialized]
	public static int rcdScore;			// 記録されたスコアに関する変数
	[System.NonSerialized]
	public static int rcdStreak;			// 記録された連続正解数に関する変数
	[System.NonSerialized]
	public static bool damaged;			// 残り時間に影響する動作が行われたかどうかを真偽値で判定する変数
	[System.NonSerialized]
	public static bool pause;				// ポーズの状態に関する変数
	/// <summary>
	/// Starts true. PutBlocks sets it true at each round start, and a wrong click or running out of
	/// time sets it false.
	/// </summary>
	[System.NonSerialized]
	public static bool exactitude = true;	// 回答の正確さに関する変数
	/// <summary>
	/// Counts clicks in the current round; a click is correct only when this count equals the
	/// clicked block's number.
	/// </summary>
	[System.NonSerialized]
	public static int answer;				// 正解数に関する変数
	[System.NonSerialized]
	public static int remains;			// ブロックの数に関する変数
	/// <summary>
	/// Round phases: 0 starts a round, 1 resets counters, 2 places blocks, 3 waits for answers, 4
	/// marks a correct hit, and 5 marks a miss.
	/// </summary>
	[System.NonSerialized]
	public static int progress;			// ゲームの進行レベルに関する変数
	/// <summary>
	/// A block's GetBlockNumber writes this value just before it is read.
	/// </summary>
	[System.NonSerialized]
	public static int blockNumber;		// ブロックの番号に関する変数
	/// <summary>
	/// Held by at most one block at a time while that block moves toward the camera.
	/// </summary>
	[System.NonSerialized]
	public static bool disposal;			// ブロック除外処理に関する変数
	[System.NonSerialized]
	public static bool knockOut;			// ゲームオーバーに関する変数

	public virtual void Main () {
	}
	
} // Com
