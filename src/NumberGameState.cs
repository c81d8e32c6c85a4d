/*
 * Shows a word model for a number object when it is tapped, then speaks the number's name. The
 * first tap downloads an asset bundle named through _outMap, instantiates the model under the
 * child numberTargetParent and scales it with iTween; later taps reuse that model. iTween's
 * completion calls OnShowWordComplete, which plays the name through an AudioSource three parents
 * above the model. Update blocks taps while that voice plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NumberGameState : MonoBehaviour {

    /// <summary>
    /// Shared by every instance and filled only once. The object's name must be one of its keys,
    /// since lookups index the dictionary directly.
    /// </summary>
    static Dictionary<string, string> _outMap;
    private Animator _numberAnimator;
    GameObject _outword;
    AudioSource _outwordAudiosource;
    bool _isNumber = true;
    bool _isClickAble = true;
    bool _isDownloading = false;

    void Start()
    {
        if (_outMap == null)
        {
            _outMap = new Dictionary<string, string>();
            _outMap.Add("one", "Cn_one");
            _outMap.Add("two", "Cn_two");
            _outMap.Add("three", "Cn_three");
            _outMap.Add("four", "Cn_four");
            _outMap.Add("five", "Cn_five");
            _outMap.Add("six", "Cn_six");
            _outMap.Add("seven", "Cn_seven");
            _outMap.Add("eight", "Cn_eight");
            _outMap.Add("nine", "Cn_nine");
            _outMap.Add("ten", "Cn_ten");
            _outMap.Add("zero", "Cn_zero");
        }
        _numberAnimator = transform.GetComponentInChildren<Animator>();
        // The "anim" bool is raised here and cleared in Update once the animator reaches the
        // "anim" state, so each raise plays it once.
        _numberAnimator.SetBool("anim", true);
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (this.gameObject != null)
            {
                // Pausing the application destroys the whole object.
                Destroy(this.gameObject);
            }
        }
    }

    void Update()
    {
        if (_numberAnimator.GetCurrentAnimatorStateInfo(0).IsName("anim"))
        {
            _numberAnimator.SetBool("anim", false);
        }
        if (_outwordAudiosource != null)
        {
            _isClickAble = !_outwordAudiosource.isPlaying;
        }
    }

    public void OnShowWordComplete()
    {
        _outwordAudiosource = _outword.gameObject.transform.parent.transform.parent.transform.parent.GetComponent<AudioSource>();
        NameUtils.playNameSound(this, _outwordAudiosource, gameObject.name, "any");
        _isNumber = false;
    }

    public void OnPlayAnimation(GameObject g)
    {
        if (!_isClickAble)
        {
            return;
        }
        Debug.LogError("isNumber = " + _isNumber);
        if (_outword == null)
        {
            if (_isDownloading)
            {
                return;
            }
            // Stays set until the download callback runs, so taps during a pending download do not
            // start a second one.
            _isDownloading = true;
            FenlelixGameManager.HandleFinishDownload handler = delegate(WWW serverVersion)
            {
                _isDownloading = false;
                AssetBundle assetBundle = serverVersion.assetBundle;
                UnityEngine.Object obj = assetBundle.Load(_outMap[gameObject.name], typeof(GameObject));
                if (obj != null)
                {
                    _outword = Instantiate(obj) as GameObject;
                    _outword.transform.parent = transform.GetComponentInChildren<numberTargetParent>().transform;
                    NameUtils.resetNumberTargetTransfrom(_outword);
                    _numberAnimator.SetBool("anim", true);

                    // Target scale is 0.12 on iPad and 0.16 elsewhere. A time of 0 makes iTween
                    // jump straight there and then call OnShowWordComplete on this object.
                    Vector3 v = DeviceUtil.isIpad() ? Vector3.one * 0.12f : Vector3.one * 0.16f;

                    Hashtable hs = new Hashtable();
                    hs.Add("easeType", iTween.EaseType.linear);
                    hs.Add("time", 0f);
                    hs.Add("scale", v);
                    hs.Add("oncomplete", "OnShowWordComplete");
                    hs.Add("oncompletetarget", gameObject);
                    iTween.ScaleTo(_outword.gameObject, hs);
                    // Unload(false) frees the bundle but keeps the instantiated model.
                    assetBundle.Unload(false);
                }
            };

            StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + _outMap[gameObject.name] + ".assetbundle", handler));
        }
        else
        {
            // Later taps re-parent and reset the existing model instead of downloading it again.
            _outword.transform.parent = transform.GetComponentInChildren<numberTargetParent>().transform;
            NameUtils.resetNumberTargetTransfrom(_outword);
            _numberAnimator.SetBool("anim", true);
            Vector3 v = DeviceUtil.isIpad() ? Vector3.one * 0.12f : Vector3.one * 0.16f;
            Hashtable hs = new Hashtable();
            hs.Add("easeType", iTween.EaseType.linear);
            hs.Add("time", 0f);
            hs.Add("scale", v);
            hs.Add("oncomplete", "OnShowWordComplete");
            hs.Add("oncompletetarget", gameObject);
            iTween.ScaleTo(_outword.gameObject, hs);
        }
    }

}
