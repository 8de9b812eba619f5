/*
 * Holds achievement identifiers for city game-over wins and car unlocks as public static strings,
 * plus two private category numbers; Process accepts a category but only writes a log line,
 * whatever value it gets.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour {

	private int CATEGORY_GAME_OVER = 1;
	private int CATEGORY_UNLOCK = 2;

	public static string ACHIEVEMENT_GAMEOVER_MUMBAI_KING = "YOUR_ACHIEVEMENT_ID_GAMEOVER_MUMBAI_KING";
	public static string ACHIEVEMENT_GAMEOVER_CHENNAI_KING = "YOUR_ACHIEVEMENT_ID_GAMEOVER_CHENNAI_KING";
	public static string ACHIEVEMENT_GAMEOVER_KOLKATTA_KING = "YOUR_ACHIEVEMENT_ID_GAMEOVER_KOLKATTA_KING";
	public static string ACHIEVEMENT_GAMEOVER_DELHI_KING = "YOUR_ACHIEVEMENT_ID_GAMEOVER_DELHI_KING";
	public static string ACHIEVEMENT_GAMEOVER_BENGALURU_KING = "YOUR_ACHIEVEMENT_ID_GAMEOVER_BENGALURU_KING";
	
	public static string ACHIEVEMENT_UNLOCK_CAR_SECOND = "YOUR_ACHIEVEMENT_ID_UNLOCK_CAR_SECOND";
	public static string ACHIEVEMENT_UNLOCK_CAR_ALL = "YOUR_ACHIEVEMENT_ID_UNLOCK_CAR_ALL";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The CATEGORY argument is not read, so every call produces the same log message.
	/// </summary>
	public void Process(int CATEGORY){

		Debug.Log ("AchievementsManager Reached");
	}
}
