using System.Collections;
using UnityEngine;

/// <summary>
/// Level list of the chosen mission; it sits on an object that is active from the start, so that
/// Game_Controller can count the levels before the list is first opened.
/// </summary>
public class Level_SelectionUI : MonoBehaviour
{

	public GameObject ref_LoadingScreen;
	public Levels_Meta[] ref_total_levels;

	[System.Serializable]
	public class Levels_Meta
	{
		public GameObject ref_level, ref_lockImg;
	}

	void Awake()
	{
		Singleton<Game_Controller>.Instance.ref_Level_SelectionUI = this;
	}

	// Update is called once per frame
	void Update()
	{
		// Levels past the highest unlocked one of the chosen mission show their lock.
		int availableLevels = Singleton<Game_Controller>.Instance.getAvailableLevels();
		for (int i = 0; i < ref_total_levels.Length; i++)
		{
			ref_total_levels[i].ref_lockImg.SetActive(i >= availableLevels);
		}
	}

	/// <summary>
	/// levelNO is one-based; button 1 maps to ref_total_levels[0].
	/// </summary>
	public void ButtonClicked (int levelNO)
	{
		StartCoroutine (butttonClick (levelNO));
	}

	IEnumerator butttonClick(int level_NO)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		yield return new WaitForSeconds(0.1f);

		if (level_NO <= Singleton<Game_Controller>.Instance.getAvailableLevels())
		{
			Singleton<Game_Controller>.Instance.selected_Level = level_NO;
			ref_LoadingScreen.SetActive(true);
		}
	}
}
