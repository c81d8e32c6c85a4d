/*
 * Boots the app. It can clear saved preferences, sets 30 fps and portrait orientation, spawns the
 * splash panel under "UI Root" and flags that updates should be checked. The splash instance stays
 * in go until DestoryObj or OnDestroy destroys it.
 */
using UnityEngine;

public class Startup : SingletonMonoBase<Startup>, UIMgr.ILoadUIListener {

    public bool isDeleteAll;
	public GameObject go;


	private void Start()
	{
		if(isDeleteAll)
			PlayerPrefs.DeleteAll();
		
		Application.targetFrameRate = 30;

		Screen.orientation = ScreenOrientation.Portrait;
		
		GameObject splashObj = Util.LoadPrefab ("uiprefabs/Splash/splashPanel");
		go = Instantiate(splashObj) as GameObject;
		Util.SetTransform(go, GameObject.Find ("UI Root"));
		go.AddComponent<splash>();
		GameManager.isCheckForUpdate = true;
	}

    #region"后续加载完刷新其他东西"
    public void FiniSh(BaseUI ui)
    {
        ui.gameObject.SetActive(true);
    }

    public void DestoryObj()
    {
        Destroy(go);
        go = null;
    }

    void OnDestroy()
    {

        Destroy(go);
        go = null;
    }

    public void Failure()
    {

    }
    #endregion
}
