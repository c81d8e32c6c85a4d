/*
 * Reacts to a button's finished play by switching on its GameObject's name. Each known name does
 * one of four things: opens a panel loaded from an asset bundle, loads a scene after a one-second
 * wait, broadcasts a message, or tears down the lessons panel. Panels are instantiated under "UI
 * Root", and each bundle is unloaded with false so the spawned panel keeps its assets. Most panel
 * openings also hide the main panel and the player. FiniSh is the listener callback for panels
 * loaded through UIMgr: it wires the parent-center close button or hides the main UI.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public class ClickButtom : MonoBehaviour,UIMgr.ILoadUIListener
{
    static Dictionary<string, int> DicMaxNumberJingHao;
    private void OnPlayFinish()
    {
        Log.Debug(gameObject.name);
        // Dispatch uses the object's name in the scene, so renaming the button object silently
        // disables its action. Names not listed here do nothing.
        switch (gameObject.name)
        {
            case "shezhi":
                GameManager.isARLeYuan_Shezhi = true;

                StartCoroutine(load());
                break;
            case "tangguo":
                if (SingletonMonoBase<RegisterManager>.Instance != null)
                {
                    RegisterManager.OnHidePlayerOfScene();
                }
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/setting/UILeaderboardPanel.assetbundle", delegate (WWW loadFile)
                {
                    AssetBundle bundle = loadFile.assetBundle;
                    GameObject asset = Util.LoadAsset(bundle, "UILeaderboardPanel");

                    GameObject equipmentGame = Instantiate(asset) as GameObject;//根据预设生成的ui对象
                    equipmentGame.AddComponent<UILeaderboard>();
                    Util.SetTransform(equipmentGame, GameObject.Find("UI Root"));//将根据预设生成的对象作为父物体根UIROOT的子物体					

                    bundle.Unload(false);//释放资源
                    // The main panel is hidden inside the load callback, so this happens only
                    // after the leaderboard panel has been instantiated.
                    UIMainPanel._instance.gameObject.SetActive(false);
                }));
                break;
            case "shiwan":
                StartCoroutine(loadMall());
                break;
            case "return":
                // Destroys the lessons panel and clears its static reference, so later code that
                // tests _instance sees no panel. Unused assets are then released, and the main
                // panel and player are shown again.
                Destroy(UILessionsPanel._instance.gameObject);
                UILessionsPanel._instance = null;

                Resources.UnloadUnusedAssets();
                UIMainPanel._instance.gameObject.SetActive(true);
                RegisterManager.OnShowPlayerOfScene();
                GameManager.IsEnterEat = false;

                break;
            case "rePlaySound":
                Messenger.Broadcast(DefineMessageID.KaoKaoNiPlaySound.ToString());
                break;
            case "wanyiwanBtn":
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/setting/UIInstructionsPanel.assetbundle", delegate (WWW loadFile)
                {
                    AssetBundle instractionsBundle = loadFile.assetBundle;
                    GameObject instractionsAsset = Util.LoadAsset(instractionsBundle, "UIInstructionsPanel");

                    GameObject instractionsGame = Instantiate(instractionsAsset) as GameObject;//根据预设生成的ui对象
                    Util.SetTransform(instractionsGame, GameObject.Find("UI Root"));//将根据预设生成的对象作为父物体根UIROOT的子物体
                    instractionsGame.AddComponent<UIInstructionsPanel>();
                    instractionsBundle.Unload(false);//释放资源

                    PlayerController.Instance.OnDestoryDaoJu();

                    if (SingletonMonoBase<RegisterManager>.Instance != null)
                    {
                        RegisterManager.OnHidePlayerOfScene();
                    }
                    UIMainPanel._instance.gameObject.SetActive(false);
                }));
                break;
            case "bookShelfBtn":
                StartCoroutine(loadBookShelf());
                break;
            case "kaoyikaoBtn":
                StartCoroutine(loadKaoKaoNi());
                break;
        }
    }

    IEnumerator loadMall()
    {
        // The one-second wait delays the scene change after the click; Application.LoadLevel then
        // replaces the whole current scene.
        yield return new WaitForSeconds(1F);
        Application.LoadLevel(SceneName.Mall);
    }

    IEnumerator loadBookShelf()
    {
        yield return new WaitForSeconds(1F);
        Application.LoadLevel(SceneName.BookShelft);
    }
    /// <summary>
    ///考考你的加载方法
    /// </summary>
    IEnumerator loadKaoKaoNi()
    {
        yield return new WaitForSeconds(1F);
        // Yielding on the nested coroutine waits for the bundle load to finish. The main panel and
        // player are therefore hidden only after that loading coroutine completes, not at the
        // moment of the click.
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/test/lessionsPanel.assetbundle", delegate (WWW loadFile)
        {
            AssetBundle lessionBundle = loadFile.assetBundle;
            GameObject lessionAsset = Util.LoadAsset(lessionBundle, "lessionsPanel");

            GameObject lessionGame = Instantiate(lessionAsset) as GameObject;//根据预设生成的ui对象
            Util.SetTransform(lessionGame, GameObject.Find("UI Root"));//将根据预设生成的对象作为父物体根UIROOT的子物体
            lessionGame.AddComponent<UILessionsPanel>();
            lessionBundle.Unload(false);//释放资源
        }));
        UIMainPanel._instance.gameObject.SetActive(false);
        RegisterManager.OnHidePlayerOfScene();
    }

    public void ButtonClickSounds()
    {
    }

    IEnumerator load()
    {
        // Opens the parent center panel without hiding the main panel, which stays active behind
        // it.
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/home/parentCenterPanel.assetbundle", delegate (WWW loadFile)
        {
            AssetBundle bundle = loadFile.assetBundle;
            GameObject asset = Util.LoadAsset(bundle, "parentCenterPanel");

            GameObject equipmentGame = Instantiate(asset) as GameObject;//根据预设生成的ui对象
            equipmentGame.AddComponent<UIParentCenterPanel>();
            Util.SetTransform(equipmentGame, GameObject.Find("UI Root"));//将根据预设生成的对象作为父物体根UIROOT的子物体
            bundle.Unload(false);//释放资源
        }));
    }


    /// <summary>
    /// 小面板加载完成回调函数
    /// </summary>
    public void FiniSh(BaseUI ui)
    {

        // This branch wires the panel's child named close to UIMainPanel.OnParentCenterClose.
        // FindChild returns null when no such child exists, and reading gameObject from that null
        // then throws.
        if (ui.name.Equals(UIPanelName.ParentCenterPanel))
        {
            GameObject equipmentGame = ui.gameObject;
            var closeBtn = equipmentGame.transform.FindChild("close").gameObject;
            UIEventListener.Get(closeBtn).onClick = SingletonMonoBase<UIMainPanel>.Instance.OnParentCenterClose;
        }
        else
        {
            UIMgr.Instance.HideUI(UIPanelName.UIMainPanel);
            RegisterManager.OnHidePlayerOfScene();
        }
        // After either branch, the character returns to its "daiji" click animation and the three
        // PlayerController destroy methods run.
        SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal("daiji");
        PlayerController.Instance.OnDestoryMoFaBong();
        PlayerController.Instance.OnDestoryDaoJu();
        PlayerController.Instance.OnDestoryKaoKaoNi();
    }
    public void Failure()
    {
    }
}
