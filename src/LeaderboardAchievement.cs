/*
 * Reports Google Play Games achievements and leaderboard scores from values that other scenes
 * store in PlayerPrefs, and draws the menu screen's achievement and leaderboard buttons. Start
 * activates the platform, tries an automatic sign-in on first launch, and arms a one-shot score
 * post. OnGUI then runs on every GUI event: once the user is signed in, it reports each unlocked
 * achievement a single time and posts all scores once per start. Both buttons sign in on demand
 * before opening the platform UI.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;
using UnityEngine;

public class LeaderboardAchievement : MonoBehaviour
{
	public Texture background;

	public Texture title;

	/// <summary>
	/// Achievement ids for levels one to eight. OnGUI reads index n-1 when level n is flagged, so
	/// the array must hold an entry for each level that can be flagged.
	/// </summary>
	public string[] levelAchievementID;

	public string allCoinsAID;

	public string fuel50pcAID;

	public string airTime2secAID;

	public string airTime4secAID;

	public string fuelTanks20AID;

	public string fuelTanks50AID;

	/// <summary>
	/// Leaderboard ids, each paired with one PlayerPrefs value in the score post inside OnGUI.
	/// </summary>
	public string airTimeCountLID;

	public string maxAirTimeLID;

	public string maxDistanceLID;

	public string maxLevelsClearedLID;

	public string bestScoreLID;

	public string highJumpLID;

	public GUISkin leaderguiSkin;

	private void Start()
	{
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.DebugLogEnabled = true;
		// PlayerPrefs.GetInt returns 0 for a missing key, so the automatic sign-in runs only on
		// the first launch. After that, this script signs in only from the buttons in OnGUI.
		if (PlayerPrefs.GetInt("OnceOnly") == 0)
		{
			Social.localUser.Authenticate(delegate(bool success)
			{
			});
			PlayerPrefs.SetInt("OnceOnly", 1);
		}
		// Arms the score post so that OnGUI sends the stored scores once, on the first GUI pass
		// after sign-in, each time this object starts.
		PlayerPrefs.SetInt("PostScore", 1);
	}

	private void OnGUI()
	{
		// The background covers the whole screen and is drawn first so the buttons sit on top of
		// it.
		GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), background);
		if (Social.localUser.authenticated)
		{
			// Each block pairs an unlock flag with a done marker kept here. It reports 100 percent
			// and sets the marker right after the call, without waiting for the callback, so later
			// frames do not report the same achievement again.
			if (PlayerPrefs.GetInt("level1") == 1 && PlayerPrefs.GetInt("LevelDone1") == 0)
			{
				Social.ReportProgress(levelAchievementID[0], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone1", 1);
			}
			if (PlayerPrefs.GetInt("level2") == 1 && PlayerPrefs.GetInt("LevelDone2") == 0)
			{
				Social.ReportProgress(levelAchievementID[1], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone2", 1);
			}
			if (PlayerPrefs.GetInt("level3") == 1 && PlayerPrefs.GetInt("LevelDone3") == 0)
			{
				Social.ReportProgress(levelAchievementID[2], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone3", 1);
			}
			if (PlayerPrefs.GetInt("level4") == 1 && PlayerPrefs.GetInt("LevelDone4") == 0)
			{
				Social.ReportProgress(levelAchievementID[3], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone4", 1);
			}
			if (PlayerPrefs.GetInt("level5") == 1 && PlayerPrefs.GetInt("LevelDone5") == 0)
			{
				Social.ReportProgress(levelAchievementID[4], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone5", 1);
			}
			if (PlayerPrefs.GetInt("level6") == 1 && PlayerPrefs.GetInt("LevelDone6") == 0)
			{
				Social.ReportProgress(levelAchievementID[5], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone6", 1);
			}
			if (PlayerPrefs.GetInt("level7") == 1 && PlayerPrefs.GetInt("LevelDone7") == 0)
			{
				Social.ReportProgress(levelAchievementID[6], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone7", 1);
			}
			if (PlayerPrefs.GetInt("level8") == 1 && PlayerPrefs.GetInt("LevelDone8") == 0)
			{
				Social.ReportProgress(levelAchievementID[7], 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetInt("LevelDone8", 1);
			}
			// The remaining achievements mark themselves with a string set to done instead of an
			// integer flag, but follow the same once-only pattern.
			if (PlayerPrefs.GetInt("total coins take") == 1 && PlayerPrefs.GetString("allCoins") == string.Empty)
			{
				Social.ReportProgress(allCoinsAID, 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetString("allCoins", "done");
			}
			if (PlayerPrefs.GetInt("50 percent feul") == 1 && PlayerPrefs.GetString("feuleff") == string.Empty)
			{
				Social.ReportProgress(fuel50pcAID, 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetString("feuleff", "done");
			}
			if (PlayerPrefs.GetInt("two_second_airtime") == 1 && PlayerPrefs.GetString("twoSecondAirtime") == string.Empty)
			{
				Social.ReportProgress(airTime2secAID, 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetString("twoSecondAirtime", "done");
			}
			if (PlayerPrefs.GetInt("five_seconds_airtime") == 1 && PlayerPrefs.GetString("FourSecondAirtime") == string.Empty)
			{
				Social.ReportProgress(airTime4secAID, 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetString("FourSecondAirtime", "done");
			}
			if (PlayerPrefs.GetInt("20_feul_tanks") == 1 && PlayerPrefs.GetString("20_feul_tan") == string.Empty)
			{
				Social.ReportProgress(fuelTanks20AID, 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetString("20_feul_tan", "done");
			}
			if (PlayerPrefs.GetInt("50_feul_tanks") == 1 && PlayerPrefs.GetString("50_feul_tan") == string.Empty)
			{
				Social.ReportProgress(fuelTanks50AID, 100.0, delegate(bool success)
				{
				});
				PlayerPrefs.SetString("50_feul_tan", "done");
			}
		}
		// The achievements button is hidden while menu.level_bool is set.
		if (!menu.level_bool && GUI.Button(new Rect(Screen.width * 0.27f, Screen.height * 0.69f, Screen.width * 0.13f, Screen.height * 0.26f), string.Empty, leaderguiSkin.customStyles[0]))
		{
			if (!Social.localUser.authenticated)
			{
				// Sign-in finishes later, so the UI is shown from its callback.
				Social.localUser.Authenticate(delegate(bool success)
				{
					if (success)
					{
						Social.ShowAchievementsUI();
					}
				});
			}
			else
			{
				Social.ShowAchievementsUI();
			}
		}
		// PostScore is cleared before the reports go out, so this block runs once per arming even
		// though OnGUI fires several times per frame.
		if (PlayerPrefs.GetInt("PostScore") == 1 && Social.localUser.authenticated)
		{
			PlayerPrefs.SetInt("PostScore", 0);
			Social.ReportScore(PlayerPrefs.GetInt("totaljumps"), airTimeCountLID, delegate(bool success)
			{
			});
			Social.ReportScore(PlayerPrefs.GetInt("max_air_time"), maxAirTimeLID, delegate(bool success)
			{
			});
			Social.ReportScore(PlayerPrefs.GetInt("total_x_distance"), maxDistanceLID, delegate(bool success)
			{
			});
			Social.ReportScore(PlayerPrefs.GetInt("counts_level"), maxLevelsClearedLID, delegate(bool success)
			{
			});
			// The best score is posted in tenths through integer division: 1234 is posted as 123.
			Social.ReportScore(PlayerPrefs.GetInt("bestscore") / 10, bestScoreLID, delegate(bool success)
			{
			});
			Social.ReportScore(PlayerPrefs.GetInt("maximum_jump"), highJumpLID, delegate(bool success)
			{
			});
		}
		// The title and the leaderboard button share the level_bool condition with the
		// achievements button. As with that button, an unauthenticated press signs in first and
		// opens the leaderboard only if sign-in succeeds.
		if (!menu.level_bool)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.09f, Screen.width * 0.4f, Screen.height * 0.3f), title);
			if (GUI.Button(new Rect(Screen.width * 0.64f, Screen.height * 0.69f, Screen.width * 0.13f, Screen.height * 0.26f), string.Empty, leaderguiSkin.customStyles[1]))
			{
				if (!Social.localUser.authenticated)
				{
					Social.localUser.Authenticate(delegate(bool success)
					{
						if (success)
						{
							Social.ShowLeaderboardUI();
						}
					});
				}
				else
				{
					Social.ShowLeaderboardUI();
				}
			}
		}
	}
}
