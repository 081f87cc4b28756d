/*
 * Central hub reached through Singleton<Game_Controller>. Other components store references to
 * themselves here at startup, and it carries the chosen mission, level, car and color between
 * scenes. Progress lives in PlayerPrefs as an unlocked-mission count and a per-mission
 * unlocked-level count, both defaulting to 1. unlockNextLevel, called when a level is completed,
 * raises these counts only when the level just played is the highest one unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;


public class Game_Controller : Singleton<Game_Controller>
{
    public Sound_Controller ref_soundController;
    public Constants ref_Constants;
    public UIScreens ref_UIScreens;
    public Mission_SelectionUI ref_Mission_SelectionUI;
    public Level_SelectionUI ref_Level_SelectionUI;
    public Store_Inventroy ref_Store_Inventory;
    public Store_ScreenUI ref_Store_ScreenUI;
    public MainMenuUI ref_MainMenuUI;
    public TopBarUI ref_TopBarUI;
    public UI_helpingHand ref_UIHelpingHand;

    public int totalMissions;
    public int totalLevels;

    public Player_Handler ref_Player_Handler;
    public Scene_Organiser ref_Scene_Organiser;
    public Car_Selection_Handler ref_Car_Selection_Handler;
    public GamePlayCanvasPanel ref_GamePlayCanvas;


    //gameplay data
    public int selected_Mission = 1;
    /// <summary>
    /// Level numbers start at 1, and gameplay code indexes its level arrays with selected_Level -
    /// 1.
    /// </summary>
    public int selected_Level = 2;

    public int player_selected_Car;
    public int player_selected_Car_Color;
    private int getAailableMissions()
    {
        return PlayerPrefs.GetInt("UnlockedMissions", 1);
    }

    // returns total missions
    private int getTotalMissions()
    {
        return totalMissions;
    }

    public int getAvailableLevels()
    {
        // Reads the count for the selected mission and caps it at the number of levels in the
        // level-selection UI. For example, a stored 7 with 5 levels returns 5.
        int levels = PlayerPrefs.GetInt("Mission" + selected_Mission + "Levels", 1);

        if (levels >= getTotalLevels())
        {
            levels = getTotalLevels();
        }
        return levels;
    }

    private int getTotalLevels()
    {
        // Needs ref_Level_SelectionUI to be registered, or this throws; unlockNextLevel calls it
        // as well.
        return ref_Level_SelectionUI.ref_total_levels.Length; 
    }


    private void unlockNextMission()
    {
        // Goes up by one and stops at the number of missions; a missing key reads as 1.
        int UnlockedMissions = PlayerPrefs.GetInt("UnlockedMissions", 1);
        UnlockedMissions++;

        // The cap is the length of the mission-selection UI list. For example, with 3 missions a
        // stored 3 becomes 4 and is written back as 3.
        if (UnlockedMissions >= Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI.ref_total_missions.Length)
        {
            UnlockedMissions = Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI.ref_total_missions.Length;
        }
        PlayerPrefs.SetInt("UnlockedMissions", UnlockedMissions);
    }

    public void unlockMissionNO(int index)
    {
        // Overwrites the count directly with no range check, so it can lower progress as well as
        // raise it.
        PlayerPrefs.SetInt("UnlockedMissions", index);
    }

    public void unlockNextLevel()
    {
        Debug.LogWarning(" SELECTED LEVEL IS " + selected_Level+ "Total Level"+ getAvailableLevels());
        // Finishing level 5 of the newest unlocked mission, when later missions exist, unlocks the
        // next mission and leaves the level count unchanged. The level number 5 is fixed here
        // rather than read from the level total.
        if (selected_Level == 5 && selected_Mission == getAailableMissions() && selected_Mission < getTotalMissions())
        {
             unlockNextMission();
        }

        else if (selected_Level == getAvailableLevels())
        {
            Debug.LogWarning("selected_Level"+ selected_Level+ "getTotalLevels" + getTotalLevels()+ "selected_Mission"+ selected_Mission+ "avaialbe Missions"+ getAailableMissions()
                +"selected_Mission"+ selected_Mission+ "Get Total MIssion"+getTotalMissions());
            // Otherwise, only replaying the highest unlocked level changes anything. Example with
            // 5 levels: if mission 2 has 3 levels unlocked and level 3 is finished, 4 is stored;
            // finishing level 5 on the last mission stores 5 again.
            if (selected_Level == getTotalLevels() && selected_Mission == getAailableMissions() && selected_Mission <getTotalMissions())
            {
                unlockNextMission();
            }

            else if (selected_Level >= getTotalLevels())
            {
                selected_Level = getTotalLevels();
                PlayerPrefs.SetInt("Mission" + selected_Mission + "Levels", selected_Level);
            }

            else
            {
                PlayerPrefs.SetInt("Mission" + selected_Mission + "Levels", selected_Level + 1);
            }
        }

    }

    // Use this for initialization	
    void Start () {

	}
   

   
    // Update is called once per frame
    void Update () {

    }
}
