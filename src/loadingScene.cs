/*
 * Waits 2 s, starts loading a scene asynchronously and mirrors the load progress into the bar's
 * fill amount. It loads next_Scene when isGamePlay is set, and otherwise the ref_sceneList entry
 * for selected_Mission.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#pragma warning disable 649


public class loadingScene : MonoBehaviour
{

    public GameObject ref_Loadig_Bar;
    AsyncOperation ref_Loading_Sync;

    bool canLoad;


    public bool isGamePlay;
    public string next_Scene;
    public string[] ref_sceneList;
    public SceneType ref_selectSceneType;

    public enum SceneType
    {
        none,
        home,
        restart,
        mainUI,
    }

    private void Start()
    {
        Invoke("startnextScene", 2f);
    }

    void startnextScene()
    {
        if (isGamePlay)
        {
            ref_Loading_Sync = SceneManager.LoadSceneAsync(next_Scene);
        }
        else
        {
            // selected_Mission is 1-based, so mission 1 loads ref_sceneList[0].
            ref_Loading_Sync = SceneManager.LoadSceneAsync(ref_sceneList[Singleton<Game_Controller>.Instance.selected_Mission - 1]);
        }
        canLoad = true;
    }

    void Update()
    {
        if (canLoad)
        {
            ref_Loadig_Bar.GetComponent<Image>().fillAmount = ref_Loading_Sync.progress;
        }
    }

}
