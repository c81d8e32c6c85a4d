/*
 * Drives what happens when an AR target is found or lost. On a find it clears what was shown,
 * picks a branch by the page type read from the target name, and loads the model, background scene
 * and introduce audio from files under Util.DataPath + "ThreeCountry/". It then places them on the
 * tracked transform. The shown model is shared through the static
 * GuoBaoGameManager._currShowModel, and isTheSameObj compares names against it so that finding the
 * same page again reuses the instance. Start caches the scene objects and loads the main UI bundle
 * asynchronously, so _mainUI, _cardPlane, _videoParent and _target stay null until that load
 * finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuoBaoARGameLogic : MonoBehaviour
{
    /// <summary>
    /// Passed unchanged by LoadUIPanel to GuoBaoARGameUIManager, which decides how each value picks
    /// the source of a panel.
    /// </summary>
    public enum ResourcePathState
    {
        NONE,
        LOCAL,
        SERVER
    }

    [HideInInspector]
    public List<GameObject> _staticObject;
    [HideInInspector]
    public string _LastFoundName = string.Empty;

    GameObject _lastLostGo;
    AudioClip _introduceClip;
    AudioSource _introduceSource;
    GameObject _mask;
    GameObject _bgScenes;
    GuoBaoFightController _fightController;
    GameObject _model;
    GuoBaoARGameMain _mainUI;
    GameObject _cardPlane;
    GameObject _target;
    GameObject _goParent;

    /// <summary>
    /// Prefix for an audio path that LoadIntroduceSound builds. The download itself uses
    /// Util.DataPath + "ThreeCountry/" + name + ".mp3".
    /// </summary>
    string _basePath = "GuoBaoARResources/GuoBaoARSounds/Introduce/";

    bool _isSameObj;
    GameObject _videoParent;

    // Use this for initialization
    void Start()
    {
        // 解决IOS睡眠停止游戏逻辑building导致崩溃的问题
        if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // NeverSleep keeps the device awake, so iOS sleep cannot stop the game logic.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        // The AudioSource must sit on this same GameObject. Every introduce-sound method
        // dereferences _introduceSource without a null check.
        _introduceSource = this.GetComponent<AudioSource>();
        _mask = GameObject.Find("mask");
        _fightController = GameObject.FindObjectOfType<GuoBaoFightController>();

        _model = GameObject.Find("Model");
        // The main UI plane comes from an asset bundle and loads asynchronously. Code that runs
        // before the callback fires sees _mainUI and the objects found inside the callback as
        // null.
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/GuoBaoMainPlane.assetbundle", loadFile =>
        {
            AssetBundle ab = loadFile.assetBundle;
            GameObject go = ab.Load("GuoBaoMainPlane", typeof(GameObject)) as GameObject;
            GameObject clonegGo = (GameObject)GameObject.Instantiate(go);
            // The lookups after this line run only once the UI prefab has been instantiated under
            // "UI Root".
            Util.SetTransform(clonegGo, GameObject.Find("UI Root"));
            _mainUI = clonegGo.AddComponent<GuoBaoARGameMain>();
            _cardPlane = GameObject.Find("CardPlane");
            _videoParent = GameObject.Find("videoGo");
            _target = GameObject.Find("targetTex");
            _goParent = GameObject.Find("GoParent");
            // Unload(false) frees the bundle but leaves the loaded prefab and its instance alive,
            // so the cloned UI stays usable.
            ab.Unload(false);
        }));
    }

    public void LoadUIPanel(string panelName, ResourcePathState rps)
    {
        // Forwards to the UI manager singleton with the path state left unchanged.
        GuoBaoARGameUIManager.getInstance().loadUIPanelResource(panelName, rps);
    }

    void FixedUpdate()
    {
        // targetTex may not exist when Start runs, so it is searched for again on each physics
        // step until it is found.
        if (_target == null)
        {
            _target = GameObject.Find("targetTex");
        }

        // Only models whose name contains "Video" are adjusted here.
        if (_target != null && GuoBaoGameManager._currShowModel != null && GuoBaoGameManager._currShowModel.name.Contains("Video"))
        {
            UITexture ut = _target.GetComponent<UITexture>();
            Renderer[] renderers = GuoBaoGameManager._currShowModel.transform.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                // Copies the render queue of the UITexture's draw call onto every child renderer,
                // so the video model sorts together with that UI texture. Reading .material gives
                // each renderer its own material instance.
                renderers[i].material.renderQueue = ut.drawCall.renderQueue;
            }
        }
    }

    public void hideCardGame()
    {
        // Tears the card game down: it hides the card plane, has the fight controller destroy its
        // model, hides the name label and stops the introduce sound.
        Resources.UnloadUnusedAssets();
        if (_cardPlane != null)
            _cardPlane.SetActive(false);
        _fightController.destroyModel();
        if (_mainUI != null)
            _mainUI.hideName();
        StopIntroduceSound();
    }

    public void OnTargetFound(string Fname, Transform parent)
    {
        // Set either to the reused model or inside the bundle callback. In the second case it is
        // assigned only after this method has returned.
        GameObject _currModel;
        // 销毁Show出的物体
        if (GameAnimationController._currentModelObj != null)
            Destroy(GameAnimationController._currentModelObj);
        if (GuoBaoGameManager._currentUIPrefab != null)
            Destroy(GuoBaoGameManager._currentUIPrefab);
        // The mask is shown and then hidden again at once. The main UI and the card plane are null
        // until the main UI bundle has loaded, so their uses here and in hideCardGame are null-checked.
        if (_mainUI != null)
            _mainUI.ShowBGMask(true);
        GuoBaoMusicManager.Instance.Stop();
        SanGuoUI.Instance.resetPrefabName();
        if (_mainUI != null)
            _mainUI.ShowBGMask(false);

        // Fname must contain an underscore; without one IndexOf returns -1 and Substring throws.
        // Example: "bookOne_Map" gives modelType "bookOne".
        string targetName = Fname.Substring(0, Fname.IndexOf('_', 0));//11111_1111
        if (!string.IsNullOrEmpty(targetName))
        {
            GuoBaoGameManager.modelType = targetName;
        }

        PageType pageType = GuoBaoGameManager.getPageType(Fname);

        // Every page type except Video tells listeners that any video shown is gone.
        if (pageType != PageType.Video)
        {
            Messenger.Broadcast("videoLost");
        }

        // Card pages hand off to the fight controller and return. If the controller is null, the
        // else branch below handles the card page like any other non-audio page.
        if (pageType == PageType.Card)
        {
            // Cancels a pending "showGuide" Invoke left over from an About page.
            CancelInvoke();
            Messenger.Broadcast<bool, string>("SHODGUIDE", false, "clik2");

            StopIntroduceSound();
            if (_cardPlane != null)
                _cardPlane.SetActive(true);

            if (GuoBaoGameManager._currShowModel != null)
            {
                Destroy(GuoBaoGameManager._currShowModel);
            }

            if (_fightController != null)
            {
                _fightController.foundCard(Fname);
                return;
            }
        }

        // Audio pages only play the introduce sound. No model is loaded and the currently shown
        // model is destroyed.
        if (pageType == PageType.Audio) // 音乐类
        {
            LoadIntroduceSound(Fname);
            Messenger.Broadcast<bool, string>("SHODGUIDE", false, "clik2");

            // 隐藏卡牌游戏面板资源
            hideCardGame();

            if (GuoBaoGameManager._currShowModel != null)
            {
                Destroy(GuoBaoGameManager._currShowModel);
            }
        }
        else
        {
            // Finding the same Normal page again keeps its current sound and does not reload it.
            if (pageType == PageType.Normal && !isTheSameObj(Fname))
            {
                LoadIntroduceSound(Fname);
            }

            hideCardGame();

            if (pageType == PageType.About)
            {
                // About pages show the guide after a 3 second delay. Every other page hides it at
                // once.
                Invoke("showGuide", 3.0f);
            }
            else
            {
                Messenger.Broadcast<bool, string>("SHODGUIDE", false, "clik2");
            }

            // The mask is attached to the tracked target at a fixed local offset and scale of 5.
            // Video pages skip it. hideMask or OnTargerLost turns it off again.
            if (pageType != PageType.Video && _mask != null)
            {
                _mask.transform.parent = parent;
                _mask.transform.localPosition = new Vector3(0.0f, -2.501f, 0.0f);
                _mask.transform.localScale = Vector3.one * 5;
                _mask.transform.localEulerAngles = Vector3.zero;
                _mask.SetActive(true);
            }

            // Marks the target as tracked and the model as not static. OnTargerLost sets
            // isStaticAnimal back to true.
            GuoBaoGameManager._isLostTarget = false;
            GuoBaoARGameResourcesManager.isStaticAnimal = false;

            // Example: "bookOne_Map" gives fileName "bookOne/bookOne_Map". The resulting path is
            // only logged; the bundle below is loaded by Fname alone.
            string[] fileArr = Fname.Split('_');
            string fileName = string.Empty;
            if (fileArr.Length > 0)
            {
                fileName = fileArr[0] + "/" + Fname;
            }


            string foundObjPath = "GuoBaoARResources/gamePrefabs/" + fileName;
            Debug.Log(foundObjPath);

            // The same page keeps its existing instance and is only placed again on the new
            // parent.
            if (isTheSameObj(Fname))
            {
                _currModel = GuoBaoGameManager._currShowModel;
                setModel(_currModel, Fname, parent);
            }
            else
            {
                if (GuoBaoGameManager._currShowModel != null)
                {
                    Destroy(GuoBaoGameManager._currShowModel);
                }

                // A different page drops the old background scene, so setModel will load a fresh
                // one.
                if (_bgScenes != null)
                {
                    Destroy(_bgScenes);
                    Resources.UnloadUnusedAssets();
                    _bgScenes = null;
                }

                Resources.UnloadUnusedAssets();

                // The bundle file and the prefab inside it are both named after Fname.
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/" + Fname + ".assetbundle", loadFile =>
                {
                    AssetBundle ab = loadFile.assetBundle;
                    GameObject go = ab.Load(Fname, typeof(GameObject)) as GameObject;

                    _currModel = (GameObject)GameObject.Instantiate(go);
                    // Each freshly loaded model gets the state and gesture components (pinch, tap,
                    // drag and the gesture operation) before it is placed.
                    _currModel.AddComponent<GuoBaoARGameState>();
                    _currModel.AddComponent<PinchRecognizer>();
                    _currModel.AddComponent<TapRecognizer>();
                    _currModel.AddComponent<DragRecognizer>();
                    _currModel.AddComponent<GuoBaoARGestureOperation>();

                    setModel(_currModel, Fname, parent);
                    ab.Unload(false);
                }));
            }

        }

    }

    private void setModel(GameObject g, string Fname, Transform parent)
    {
        // The model stays inactive while it is reparented and set up. Each branch below decides
        // when it becomes visible.
        g.SetActive(false);
        g.transform.parent = parent;
        // Renaming to Fname drops the "(Clone)" suffix Instantiate adds. isTheSameObj and
        // OnTargerLost compare against this exact name.
        g.name = Fname;

        Vector3 startPos = Vector3.zero;
        // Names containing "bookOne" rise to the origin; all others rise to z = 0.05. Example:
        // "bookOne_Map" gives Vector3.zero.
        if (Fname.Contains("bookOne") || Fname.Equals("bookOne_Map"))
        {
            startPos = Vector3.zero;
        }
        else
        {
            startPos = new Vector3(0, 0, 0.05f);
        }

        Animator anim = g.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            // Plays the first Animator found at two thirds speed, so a 3 second clip takes 4.5
            // seconds.
            g.GetComponentInChildren<Animator>().speed = 2.0f / 3.0f;
        }

        // Game pages, matched by isGame, get a HideModel component.
        if (isGame(Fname))
        {
            g.AddComponent<HideModel>();
        }

        g.transform.localScale = Vector3.one;
        // A video model is shown at once, moved under videoGo when that exists, and its whole
        // hierarchy is switched to layer 5. Listeners are then told the name of the video.
        if (Fname.Contains("Video"))
        {
            g.SetActive(true);
            if (_videoParent != null)
            {
                g.transform.parent = _videoParent.transform;
                changeLayer(g, 5);
                Messenger.Broadcast<string>("videoFound", Fname);
            }
            GuoBaoGameManager._currShowModel = g;
        }
        else
        {
            Messenger.Broadcast("videoLost");
            if (!isTheSameObj(Fname))
            {
                // About, Game, Video and Map pages take a fixed pose, become visible straight away
                // and skip the background scene.
                if (Fname.Contains("About") || Fname.Contains("Game") || Fname.Contains("Video") || Fname.Contains("Map"))
                {                    
                    if (Fname.Contains("Game"))
                    {
                        // An x and y scale of zero with z 0.05 is the pose Game pages get in every
                        // branch.
                        g.transform.localScale = new Vector3(0, 0, 0.05f);
                        g.transform.localEulerAngles = new Vector3(0, 180, 0);
                    }
                    else if (Fname.Equals("bookOne_Map"))
                    {
                        g.SetActive(true);
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localEulerAngles = Vector3.zero;
                        g.transform.localEulerAngles = new Vector3(0, 180, 0);
                    }
                    else if (Fname.Contains("Video"))
                    {
                        g.transform.localScale = Vector3.one;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localEulerAngles = new Vector3(-90, 0, 0);
                    }
                    else if (Fname.Contains("bookOne"))
                    {
                        g.transform.localScale = Vector3.one * 0.65f;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localEulerAngles = new Vector3(0, 180, 0);
                    }
                    else
                    {
                        g.transform.localPosition = new Vector3(0, 0, 0.05f);
                        g.transform.localScale = Vector3.one * 0.65f;
                        g.transform.localEulerAngles = new Vector3(0, 180, 0);
                    }

                    Debug.Log(g.transform.localEulerAngles.ToString());
                    g.SetActive(true);
                    GuoBaoGameManager._currShowModel = g;
                    return;
                }

                // Other new pages load "BgScenes_" + Fname from its own bundle. This happens only
                // when no background is present; OnTargetFound clears _bgScenes before loading a
                // different model.
                string fileName = string.Empty;
                fileName = "BgScenes_" + Fname;
                if (_bgScenes == null)
                {
                    StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/" + fileName + ".assetbundle", loadFile =>
                    {
                        AssetBundle ab = loadFile.assetBundle;
                        if (ab != null)
                        {
                            GameObject go = ab.Load(fileName, typeof(GameObject)) as GameObject;
                            _bgScenes = (GameObject)GameObject.Instantiate(go);
                            _bgScenes.transform.localPosition = Vector3.zero;
                            _bgScenes.transform.localEulerAngles = Vector3.zero;
                            _bgScenes.transform.localScale = Vector3.one;
                            ab.Unload(false);

                            // The background becomes a child of the model with an identity local
                            // transform. The tracked parent is then scaled to 0.65.
                            if (g.transform != null)
                            {
                                _bgScenes.transform.parent = g.transform;
                                _bgScenes.transform.localPosition = Vector3.zero;
                                _bgScenes.transform.localEulerAngles = Vector3.zero;
                                _bgScenes.transform.localScale = Vector3.one;

                                parent.transform.localScale = Vector3.one * 0.65f;
                            }

                            // moveModel activates g, starts it 0.5 below startPos and tweens it up
                            // over 2 seconds. The pose branches below then set the final
                            // transform.
                            moveModel(g, startPos);
                            if (Fname.Contains("Game"))
                            {
                                g.transform.localScale = new Vector3(0, 0, 0.05f);
                                g.transform.localEulerAngles = new Vector3(0, 180, 0);
                            }
                            else if (Fname.Equals("bookOne_Map"))
                            {
                                g.transform.localPosition = Vector3.zero;
                                g.transform.localEulerAngles = Vector3.zero;
                                g.transform.localEulerAngles = new Vector3(0, 180, 0);
                            }
                            else if (Fname.Contains("Video"))
                            {
                                g.transform.localScale = Vector3.one;
                                g.transform.localPosition = Vector3.zero;
                                g.transform.localEulerAngles = new Vector3(-90, 0, 0);
                            }
                            else if (Fname.Contains("bookOne"))
                            {
                                g.transform.localScale = Vector3.one * 0.65f;
                                g.transform.localPosition = Vector3.zero;
                                g.transform.localEulerAngles = new Vector3(0, 180, 0);
                            }
                            else
                            {
                                g.transform.localPosition = new Vector3(0, 0, 0.05f);                                
                                g.transform.localScale = Vector3.one * 0.65f;
                                g.transform.localEulerAngles = new Vector3(0, 180, 0);
                            }

                            Debug.Log(g.transform.localEulerAngles.ToString());
                            GuoBaoGameManager._currShowModel = g;
                        }
                        else
                        {
                            Debug.Log("加载资源路径出错！" + Util.DataPath + "ThreeCountry/" + fileName + ".assetbundle");
                        }
                    }));
                }
            }
            else
            {
                // Reached when the model was already shown, for example from the reuse path in
                // OnTargetFound. The stored instance is then the one posed.
                if (isTheSameObj(Fname))
                {
                    g = GuoBaoGameManager._currShowModel;
                }

                if (Fname.Contains("Game"))
                {
                    g.transform.localScale = new Vector3(0, 0, 0.05f);
                    g.transform.localEulerAngles = new Vector3(0, 180, 0);
                }
                else if (Fname.Equals("bookOne_Map"))
                {
                    g.transform.localPosition = Vector3.zero;
                    g.transform.localEulerAngles = Vector3.zero;
                    g.transform.localEulerAngles = new Vector3(0, 180, 0);
                }
                else if (Fname.Contains("Video"))
                {
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.transform.localEulerAngles = new Vector3(-90, 0, 0);
                }
                else if (Fname.Contains("bookOne"))
                {
                    g.transform.localScale = Vector3.one * 0.65f;
                    g.transform.localPosition = Vector3.zero;
                    g.transform.localEulerAngles = new Vector3(0, 180, 0);
                }
                else
                {                
                    g.transform.localPosition = new Vector3(0, 0, 0.05f);
                    g.transform.localScale = Vector3.one * 0.65f;
                    g.transform.localEulerAngles = new Vector3(0, 180, 0);
                }

                Debug.Log(g.transform.localEulerAngles.ToString());

                g.SetActive(true);
                GuoBaoGameManager._currShowModel = g;
            }
        }        
    }

    bool isTheSameObj(string name)
    {
        // A video never counts as the same object, so finding a video page again always loads a
        // new instance.
        if (name.Contains("Video"))
        {
            return false;
        }
        else
        {
            if (GuoBaoGameManager._currShowModel != null)
            {
                // An exact, case-sensitive match against the stored model's name, which setModel
                // set to its Fname.
                if (GuoBaoGameManager._currShowModel.name.Equals(name))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static bool isGame(string name)
    {
        // Case-sensitive substring test on the target name. A name containing "Game" or any of the
        // listed page tags counts as a game.
        if (name.Contains("Game") || name.Contains("p6") || name.Contains("p14") || name.Contains("p22") || name.Contains("p30") || name.Contains("p38"))
        {
            return true;
        }

        return false;
    }

    void showGuide()
    {
        // Target of the delayed Invoke in OnTargetFound; it shows the guide for "clik2".
        Messenger.Broadcast<bool, string>("SHODGUIDE", true, "clik2");
    }

    void moveModel(GameObject go, Vector3 startPos)
    {
        if (go != null)
        {
            // Starts the model 0.5 units below startPos and tweens it back up over 2 seconds.
            // hideMask is invoked when the tween ends.
            go.transform.localPosition = new Vector3(startPos.x, startPos.y - 0.5f, startPos.z);
            go.SetActive(true);
            TweenPosition tp = TweenPosition.Begin(go, 2, startPos);
            Invoke("hideMask", 2.0f);
        }
    }

    /// <summary>
    /// Variant of the background load that goes through Resources instead of asset bundles.
    /// Example: "bookOne_p3" resolves to
    /// "GuoBaoARResources/gamePrefabs/bookOne/BgScenes_bookOne_p3", and the method returns quietly
    /// when that resource is absent.
    /// </summary>
    void loadBGScenes(string foundName, Transform parent)
    {
        if (foundName.Contains("About") || foundName.Contains("Game") || foundName.Contains("Video") || foundName.Contains("Map"))
        {
            return;
        }

        Debug.Log(foundName);

        string[] fileArr = foundName.Split('_');
        string fileName = string.Empty;
        if (fileArr.Length > 0)
        {
            fileName = fileArr[0] + "/BgScenes_" + foundName;
        }

        string foundObjPath = "GuoBaoARResources/gamePrefabs/" + fileName;

        // Skipped while a background is already present, so only one background exists at a time.
        if (_bgScenes == null)
        {
            Object loadRes = Resources.Load(foundObjPath);

            if (loadRes == null)
                return;

            _bgScenes = (GameObject)Instantiate(loadRes);
            _bgScenes.transform.localPosition = Vector3.zero;
            _bgScenes.transform.localEulerAngles = Vector3.zero;
            _bgScenes.transform.localScale = Vector3.one;

            if (parent != null)
            {
                _bgScenes.transform.parent = parent;
                _bgScenes.transform.localPosition = Vector3.zero;
                _bgScenes.transform.localEulerAngles = Vector3.zero;
                _bgScenes.transform.localScale = Vector3.one;

                parent.transform.localScale = Vector3.one * 0.65f;
            }
        }
    }

    void hideMask()
    {
        // Called by name through Invoke, so renaming it would stop the mask from hiding.
        if (_mask != null)
        {
            _mask.SetActive(false);
        }
    }

    void OnGUI()
    {
        // Shows the local position, world rotation and local scale of the current model as labels
        // at y 230, 260 and 290.
        if (GuoBaoGameManager._currShowModel != null)
        {
            GUI.Label(new Rect(0, 230, 600, 30), "p:" + GuoBaoGameManager._currShowModel.transform.localPosition.ToString());
            GUI.Label(new Rect(0, 260, 600, 30), "r:" + GuoBaoGameManager._currShowModel.transform.eulerAngles.ToString());
            GUI.Label(new Rect(0, 290, 600, 30), "s:" + GuoBaoGameManager._currShowModel.transform.localScale.ToString());
        }
    }

    public void OnTargerLost(string Lname)
    {
        Debug.Log("lost" + Lname);

        // The mask is always turned off on loss, even when no model is shown.
        if (_mask != null)
        {
            _mask.SetActive(false);
        }

        if (GuoBaoGameManager._currShowModel == null)
        {
            return;
        }

        // Stops any running rise tween so it cannot keep moving the model after the reparenting.
        TweenPosition tp = GuoBaoGameManager._currShowModel.GetComponent<TweenPosition>();
        if (tp != null)
        {
            tp.enabled = false;
        }

        // On loss the model moves off the tracked target under the "Model" object. Each known name
        // gets its own fixed local pose, and videos keep their transform values.
        GuoBaoGameManager._currShowModel.transform.parent = _model.transform;

        if (GuoBaoGameManager._currShowModel.name.Equals("bookOne_Map"))
        {
            GuoBaoGameManager._currShowModel.transform.localPosition = new Vector3(-0.124f, -1.07f, -0.005f);
            GuoBaoGameManager._currShowModel.transform.localEulerAngles = new Vector3(50, 0, 0);
            GuoBaoGameManager._currShowModel.transform.localScale = Vector3.one;
        }
        else if (GuoBaoGameManager._currShowModel.name.Equals("bookOne_Map_one"))
        {
            GuoBaoGameManager._currShowModel.transform.localPosition = new Vector3(0.7f, -5.52f, -0.03f);
            GuoBaoGameManager._currShowModel.transform.localEulerAngles = new Vector3(60, 0, 0);
            GuoBaoGameManager._currShowModel.transform.localScale = Vector3.one;
        }
        else if (GuoBaoGameManager._currShowModel.name.Equals("bookOne_Game_A"))
        {
            GuoBaoGameManager._currShowModel.transform.localPosition = new Vector3(0, -2.15f, -0.22f);
            GuoBaoGameManager._currShowModel.transform.localEulerAngles = new Vector3(60, 0, 0);
            GuoBaoGameManager._currShowModel.transform.localScale = Vector3.one;
        }
        else if (!GuoBaoGameManager._currShowModel.name.Contains("Video"))
        {
            GuoBaoGameManager._currShowModel.transform.localScale = Vector3.one;
            GuoBaoGameManager._currShowModel.transform.localPosition = new Vector3(0f, -2.15f, -0.04f);
            GuoBaoGameManager._currShowModel.transform.localEulerAngles = new Vector3(60, 0, 0);
        }

        // Marks the model as static until OnTargetFound clears the flag again.
        GuoBaoARGameResourcesManager.isStaticAnimal = true;
    }

    /// <summary>
    /// 加载介绍声音
    /// </summary>
    /// <param name="objectName">静态物体</param>
    public void LoadIntroduceSound(string objectName)
    {
        // "bookOne_Map" loops quietly at volume 0.2. Every other sound plays once at full volume.
        if (objectName.Equals("bookOne_Map"))
        {
            _introduceSource.loop = true;
            _introduceSource.playOnAwake = false;
            _introduceSource.volume = 0.2f;
        }
        else
        {
            _introduceSource.loop = false;
            _introduceSource.playOnAwake = true;
            _introduceSource.volume = 1f;
        }

        string foundAudioPath = _basePath + objectName;

        // The clip is downloaded from Util.DataPath + "ThreeCountry/" + objectName + ".mp3". When
        // no clip arrives, playback is stopped and the old clip is kept.
        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "ThreeCountry/" + objectName + ".mp3", loadFile =>
        {
            if (loadFile.audioClip != null)
            {
                _introduceSource.clip = loadFile.audioClip;
                // With linear rolloff and a minimum distance of 10000, the clip plays at full
                // volume anywhere within 10000 units of the listener.
                _introduceSource.minDistance = 10000;
                _introduceSource.maxDistance = 50000;
                _introduceSource.rolloffMode = AudioRolloffMode.Linear;
            }
            else
            {
                Debug.Log("加载介绍声音出错！" + Util.DataPath + "ThreeCountry/" + objectName + ".mp3");
                _introduceSource.Stop();
            }

            // If the name matches _LastFoundName, the sound resumes only when it is not already
            // playing. Otherwise it restarts from the beginning after 1 second.
            if (_LastFoundName.Equals(objectName))
            {
                ReplayIntroduceSound();
            }
            else
            {
                StartCoroutine(delayPlayIntroduceSound());
            }
        }));
    }

    void ReplayIntroduceSound()
    {
        // Leaves a sound that is already playing running and does not restart it.
        if (!_introduceSource.isPlaying)
        {
            _introduceSource.Play();
        }
    }

    private IEnumerator delayPlayIntroduceSound()
    {
        yield return new WaitForSeconds(1.0f);
        PlayIntroduceSound();
    }

    public void PlayIntroduceSound()
    {
        // Stopping first means Play always starts the clip from the beginning.
        if (_introduceSource.isPlaying)
        {
            _introduceSource.Stop();
        }
        _introduceSource.Play();
    }

    public void StopIntroduceSound()
    {
        Debug.Log("=============stop=============");
        // Loop and clip are cleared only while a sound is playing. A stopped source keeps its
        // clip, so a later PlayIntroduceSound can play it again.
        if (_introduceSource.isPlaying)
        {
            _introduceSource.loop = false;
            _introduceSource.clip = null;
            _introduceSource.Stop();
        }
    }

    public void SwitcherIntroduceSound(bool switcher)
    {
        if (switcher)
        {
            PlayIntroduceSound();
        }
        else
        {
            StopIntroduceSound();
        }
    }

    void changeLayer(GameObject go, int layer)
    {
        if (go != null)
        {
            go.layer = layer;
            // GetComponentsInChildren returns the root too, but it skips inactive children by
            // default, so those keep their old layer.
            Transform[] tranArr = go.transform.GetComponentsInChildren<Transform>();
            for (int i = 0; i < tranArr.Length; i++)
            {
                tranArr[i].gameObject.layer = layer;
            }
        }
    }
}
