/*
 * Loads and plays the 3D model named in the static _currentModelName, then removes it once its
 * animation has run. playAnimation hides the background mask, loads the bundle named after the
 * model, places the model under _modelPos, slows its animator to two-thirds speed and sets the
 * requested bool. Update watches the animator; once a non-idle state is past 90 percent, it
 * schedules destoryModel, which destroys the model and restarts tracking. Other classes read and
 * write the two static fields directly, so they act as shared state.
 */
using UnityEngine;

public class GameAnimationController : MonoBehaviour {

    private Animator _currentModelAnimator;
    /// <summary>
    /// Static fields, so image targets such as DragDrum can set the name and destroy the previous
    /// model without a reference to this component.
    /// </summary>
    public static GameObject _currentModelObj;
    public static string _currentModelName = string.Empty;
    public GameObject _modelPos;

    private EasyAR.ImageTrackerBaseBehaviour _tracker;
    private GameObject _bingoPanel;

    private GameObject _mask;

    private void Start()
    {
        _tracker = FindObjectOfType<EasyAR.ImageTrackerBaseBehaviour>();
        _mask = GameObject.Find("mask");
    }

	private void destoryModel(){
		// Update schedules this call on every frame while the end condition holds, so many calls
		// can be queued; the first one cancels the rest here.
		CancelInvoke ();
		if (_currentModelObj != null) {
			Destroy(_currentModelObj);
		}

		if (_tracker != null) {
			// Stopping and then starting the tracker resets tracking, so the target can be found
			// again.
			_tracker.StopTrack();
			_tracker.StartTrack();
		}
	}

    private void Update()
    {
        if (_currentModelAnimator != null)
        {
            // Example: a non-idle state at normalizedTime 0.95 schedules removal 1.5 seconds
            // later. After the model is destroyed, Unity's null check on the destroyed Animator is
            // true, so scheduling stops.
            if (!_currentModelAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
            {
                if (_currentModelAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
                {
					Invoke("destoryModel", 1.5f);                 
                }
            }
        }
    }

    public void playAnimation(string animationName = "anim")
    {
		GuoBaoARGameMain gagm = FindObjectOfType<GuoBaoARGameMain>();
		if (gagm != null) {
			gagm.ShowBGMask(false);
		}

        if (_mask != null) {
            _mask.SetActive(false);
        }
        if (!string.IsNullOrEmpty(_currentModelName) && !string.IsNullOrEmpty(animationName))
        {
            // Example: bookOne_Game_D splits to give bookOne, so modelType becomes bookOne and
            // resouresPath becomes bookOne/bookOne_Game_D.
            string[] names = _currentModelName.Split('_');

            string resouresPath = string.Empty;
            if (names.Length > 0)
            {
                resouresPath = names[0] + "/" + _currentModelName;
                GuoBaoGameManager.modelType = names[0];
            }

            string strPath = "GuoBaoARResources/gamePrefabs/" + resouresPath;

            StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "ThreeCountry/" + _currentModelName + ".assetbundle", 
                                                (loadFile) => {
                                                    AssetBundle bd = loadFile.assetBundle;
                                                    GameObject go = Instantiate(bd.Load(_currentModelName, typeof(GameObject))) as GameObject;
                                                    bd.Unload(false);
                                                    if (go != null){
                                                        go.transform.parent = _modelPos.transform;
                                                        go.transform.localScale = Vector3.one;

                                                        // Fixed offset and a 60-degree tilt relative to
                                                        // _modelPos.
                                                        go.transform.localPosition = new Vector3(0, -2.15f, -0.04f);
                                                        go.transform.localEulerAngles =  new Vector3(60, 0, 0);
                                                        _currentModelObj = go;
                                                        _currentModelAnimator = go.GetComponentInChildren<Animator>();
                                                        if (_currentModelAnimator != null) {
                                                            // Plays at two-thirds speed, so a 3-second clip
                                                            // takes 4.5 seconds.
                                                            _currentModelAnimator.speed = 2.0f / 3.0f;
                                                            // This model uses parameters A, C, D and E, and
                                                            // resetOther sets only the one that matches to true.
                                                            // The default name anim matches none of them, so all
                                                            // four become false.
                                                            if (_currentModelName.Equals("bookOne_Game_D")) {
                                                                resetOther(animationName);
                                                            }
                                                            else {
                                                                _currentModelAnimator.SetBool(animationName, true);
                                                            }
                                                        }
                                                    }
                                                }));
        }
    }

    void resetOther(string animationName) {
        if (_currentModelAnimator != null && !string.IsNullOrEmpty(animationName)) {
            _currentModelAnimator.SetBool("A", animationName.Equals("A"));
            _currentModelAnimator.SetBool("C", animationName.Equals("C"));
            _currentModelAnimator.SetBool("D", animationName.Equals("D"));
            _currentModelAnimator.SetBool("E", animationName.Equals("E"));
        }
    }
}
