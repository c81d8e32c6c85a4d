/*
 * Shows a letter that turns into a model and back when tapped. The object's own name, a single
 * lowercase letter, selects the model bundle through a static map, and the letter animation starts
 * at once. After the model has loaded, each call to OnPlayAnimation toggles between the two sides
 * using iTween scale tweens. Each tween's oncomplete callback runs the next step: shrink the
 * letter, bounce in the model, then download and show the word; or hide the model and word and
 * restore the letter. _isAbc records which side is showing, and _outModel and _outModelWord are
 * the objects those callbacks share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AbcGameState : MonoBehaviour {

    /// <summary>
    /// Shared by every instance and filled once, by the first Start that runs. The keys are the
    /// letters "a" to "z", so this object's name must be one of them or the indexer lookups in
    /// Start throw KeyNotFoundException.
    /// </summary>
    static Dictionary<string, string> _outMap;

    Animator _abcAnimator;

    GameObject _outModel;

    AudioSource _abcAudioSource;

    AudioSource _outModelAudioSource;

    bool _isAbc = true;

    GameObject _outModelWord;


    void Start() {
        #region 字母与模型的对应关系
        // Without this guard a second instance would call Add with keys that already exist, and
        // Add throws on a duplicate key.
        if(_outMap == null) {
            _outMap = new Dictionary<string, string>();
            _outMap.Add("a","pingguo");
            _outMap.Add("b","xiangjiao");
            _outMap.Add("c","huluobo");
            _outMap.Add("d","liulian");
            _outMap.Add("e","qiezi");
            _outMap.Add("f","Fruit");
            _outMap.Add("g","putao");
            _outMap.Add("h","hamigua");
            _outMap.Add("i","yuanshengcai");
            _outMap.Add("j","zhao");
            _outMap.Add("k","mihoutao");
            _outMap.Add("l","ningmeng");
            _outMap.Add("m","mangguo");
            _outMap.Add("n","youtao");
            _outMap.Add("o","chengzi");
            _outMap.Add("p","wandou");
            _outMap.Add("q","muli");
            _outMap.Add("r","luobo");
            _outMap.Add("s","yangtao");
            _outMap.Add("t","xihongshi");
            _outMap.Add("u","chouju");
            _outMap.Add("v","vegetable");
            _outMap.Add("w","xigua");
            _outMap.Add("x","shengdanjie");
            _outMap.Add("y","shanyao");
            _outMap.Add("z","xihulu");
        }
        #endregion
        // The first Animator found on this object or its children drives the letter; Update clears
        // the "anim" bool again once its state is reached.
        _abcAnimator = transform.GetComponentInChildren<Animator>();
        _abcAnimator.SetBool("anim",true);
        // This source plays the letter sound when OnPlayAnimation switches back to the letter
        // side.
        _abcAudioSource = _abcAnimator.gameObject.AddComponent<AudioSource>();

        // The mapped name gives both the bundle file and the asset inside it; for an object named
        // "a" the path ends in "MagicFruitsEnglish/pingguo.assetbundle" and the asset loaded is
        // "pingguo".
        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + _outMap[this.gameObject.name] + ".assetbundle", (serverVersion) => {
            // If the download reports an error, _outModel stays null and OnPlayAnimation returns
            // early on every tap.
            if(string.IsNullOrEmpty(serverVersion.error)) {
                AssetBundle assetBundle = serverVersion.assetBundle;
                UnityEngine.Object obj = assetBundle.Load(_outMap[this.gameObject.name],typeof(GameObject));
                if(obj != null) {
                    _outModel = Instantiate(obj) as GameObject;
                    _outModel.transform.parent = this.transform;
                    NameUtils.resetWordsOutModelTransform(_outModel);
                    _outModelAudioSource = _outModel.gameObject.AddComponent<AudioSource>();
                    // Until this download finishes, _outModel and _outModelAudioSource stay null,
                    // so OnPlayAnimation ignores a tap before then.
                    if(_outModel != null) {
                        // The model stays hidden until the first tap; OnWordHideComplete activates
                        // it.
                        _outModel.SetActive(false);
                    }
                    // Unload(false) releases the bundle but keeps the instantiated model alive.
                    assetBundle.Unload(false);
                }
            }
        }));

           
    }
    /// <summary>
    /// Pausing the application destroys this whole letter object, not just its model.
    /// </summary>
    void OnApplicationPause(bool pause) {
        if(pause) {
            if(this.gameObject != null) {
                Destroy(this.gameObject);
            }
        }
    }

    void Update() {
        // Once layer 0 is in the "anim" state the bool is cleared, so the animation is not
        // re-triggered after it finishes.
        if(_abcAnimator.GetCurrentAnimatorStateInfo(0).IsName("anim")) {
            _abcAnimator.SetBool("anim",false);
        }
    }


    /// <summary>
    /// Runs as the oncomplete callback of the letter's shrink tween. It swaps the letter for the
    /// model, then bounces the model up to scale 1.1 over 0.8 s and chains to OnModelShowComplete.
    /// </summary>
    public void OnWordHideComplete() {//abc字母隐藏
        
        _outModel.SetActive(true);
        _abcAnimator.gameObject.SetActive(false);
       
        Hashtable table = new Hashtable();
        table.Add("easetype",iTween.EaseType.easeOutBounce);     //easeOutBounce
        table.Add("scale",Vector3.one * 1.1f);
        table.Add("time",0.8f);
        table.Add("oncomplete","OnModelShowComplete");
        table.Add("oncompletetarget",this.gameObject);
        iTween.ScaleTo(_outModel.gameObject,table);
    }

    /// <summary>
    /// The word is loaded only after the model's bounce has finished.
    /// </summary>
    public void OnModelShowComplete() {
        ToShowWord();
    }

    /// <summary>
    /// Runs as the oncomplete callback of the model tween in OnPlayAnimation's else branch. The
    /// letter was left at scale 0.01 by its shrink tween, so it is scaled back to 1 here.
    /// </summary>
    public void OnModelHideComplete() {
        //还原
        iTween.ScaleTo(_abcAnimator.gameObject, Vector3.one, 0.1f);
        _abcAnimator.SetBool("restat", true);

        //隐藏
        ToHideWord();
        _outModel.gameObject.SetActive(false);
        // Leaving the model at 0.01 lets the next OnWordHideComplete tween grow it from 0.01 to
        // 1.1 rather than starting at full size.
        _outModel.transform.localScale = Vector3.one * 0.01f;

        //显示abc
        _abcAnimator.gameObject.SetActive(true);
    }

    #region Words

    public void ToShowWord() {
        // The word asset is named after the Animator's parent transform; a parent named "a" gives
        // the bundle and asset name "WORD_a".
        string wordPath = "WORD_" + _abcAnimator.transform.parent.name;
        StartCoroutine(FenlelixGameManager.DownLoad(Util.DataPath + "MagicFruitsEnglish/" + wordPath + ".assetbundle", (serverVersion) => {
            AssetBundle assetBundle = serverVersion.assetBundle;
            UnityEngine.Object obj = assetBundle.Load(wordPath,typeof(GameObject));
            if(obj != null) {
                _outModelWord = Instantiate(obj) as GameObject;
                // The word is parented under the model, so it moves with it; ToHideWord destroys
                // it on its own.
                _outModelWord.transform.parent = _outModel.transform;
                NameUtils.resetWordsTargetTransform(_outModelWord.gameObject);
                // Target scale is 0.14 on iPad and 0.18 otherwise, reached with an elastic ease
                // over 0.6 s before OnShowWordComplete is sent to this object.
                Vector3 vector = DeviceUtil.isIpad()?Vector3.one * 0.14f:Vector3.one * 0.18f;
                Hashtable table = new Hashtable();
                table.Add("easeType",iTween.EaseType.easeOutElastic);
                table.Add("time",0.6f);
                table.Add("scale",vector);
                table.Add("oncomplete","OnShowWordComplete");
                table.Add("oncompletetarget",this.gameObject);
                iTween.ScaleTo(_outModelWord.gameObject,table);
            }
            assetBundle.Unload(false);
        }));
    }

    public void ToHideWord() {
        if(_outModelWord != null) {
            Destroy(_outModelWord);
        }
    }
    #endregion

    /// <summary>
    /// Tap handler; until the model has finished downloading it does nothing.
    /// </summary>
    public void OnPlayAnimation(GameObject g) {
        if(_outModel == null) {
            return;
        }
        if(_isAbc) {
            Hashtable table = new Hashtable();
            table.Add("scale",Vector3.one * 0.01f);
            table.Add("time",0.1f);
            table.Add("oncomplete","OnWordHideComplete");
            table.Add("oncompletetarget",this.gameObject);
            iTween.ScaleTo(_abcAnimator.gameObject, table);
            _isAbc = false;
            // The flag is flipped before this call, so the sound helper receives false together
            // with the model's source here, and true together with the letter's source in the else
            // branch.
            NameUtils.PlaySingelSounds(_outModelAudioSource, _isAbc, "Abc", _abcAnimator.transform.parent.name);

        } else {
            Hashtable table = new Hashtable();
            table.Add("scale",Vector3.one);
            table.Add("time",0.01f);
            table.Add("oncomplete","OnModelHideComplete");
            table.Add("oncompletetarget",this.gameObject);
            // This 0.01 s tween from about 1.1 back to 1 serves to deliver OnModelHideComplete,
            // which does the actual hiding.
            iTween.ScaleTo(_outModel, table);
            _isAbc = true;
            NameUtils.PlaySingelSounds(_abcAudioSource, _isAbc, "Abc", _abcAnimator.transform.parent.name);
        }
    }

    /// <summary>
    /// Places g's first child by name: the upward offset is 0.6 by default, 0.66 for "b", 0.75 for
    /// "r", 0.8 for "h", "u" and "x", and 0.9 for "g". For example, a first child named "g" on a
    /// non-iPad device gives localPosition (0, 0.9, 0) and localScale (0.18, 0, 0.18). g must have
    /// at least one child, or GetChild(0) throws.
    /// </summary>
    public static void resetWordsTargetTransform(GameObject g) {
        string pp = g.transform.GetChild(0).name;
        Debug.LogError("g.name =xxxxxxxxxxxxx="+pp);

        Vector3 posTarget = Vector3.up * 0.6f;
        Vector3 scale = DeviceUtil.isIpad()?Vector3.one * 0.15f:Vector3.one * 0.18f;
        // The Y scale is set to zero while X and Z keep the device-dependent size of 0.15 or 0.18.
        Vector3 scaleTarget = new Vector3(scale.x,0,scale.z);

        switch(pp) {
            case "a":
                posTarget = Vector3.up * 0.6f;
                break;
            case "b":
                posTarget = Vector3.up * 0.66f;
                break;
            case "c":
                posTarget = Vector3.up * 0.6f;
                break;
            case "d":
                posTarget = Vector3.up * 0.6f;              
                break;
            case "e":
                posTarget = Vector3.up * 0.6f;
                break;
            case "f":
                posTarget = Vector3.up * 0.6f;
                break;
            case "g": 
                posTarget = Vector3.up * 0.9f;
                break;
            case "h":
                posTarget = Vector3.up * 0.8f;
                break;
            case "i":
                posTarget = Vector3.up * 0.6f;
                break;
            case "j":
                posTarget = Vector3.up * 0.6f;
                break;
            case "k":
                posTarget = Vector3.up * 0.6f;
                break;
            case "l":
                posTarget = Vector3.up * 0.6f;
                break;
            case "m":
                posTarget = Vector3.up * 0.6f;
                break;
            case "n":
                posTarget = Vector3.up * 0.6f;
                break;
            case "o":
                posTarget = Vector3.up * 0.6f;
                break;
            case "p":
                posTarget = Vector3.up * 0.6f;
                break;
            case "q":
                posTarget = Vector3.up * 0.6f;
                break;
            case "r":
                posTarget = Vector3.up * 0.75f;
                break;
            case "s":
                posTarget = Vector3.up * 0.6f;
                break;
            case "t":
                posTarget = Vector3.up * 0.6f;
                break;
            case "u":
                posTarget = Vector3.up * 0.8f;
                break;
            case "v":
                posTarget = Vector3.up * 0.6f;
                break;
            case "w":
                posTarget = Vector3.up * 0.6f;
                break;
            case "x":
                posTarget = Vector3.up * 0.8f;
                break;
            case "y":
                posTarget = Vector3.up * 0.6f;
                break;
            case "z":
                posTarget = Vector3.up * 0.6f;
                break;
        }
        g.transform.localPosition = posTarget;
        g.transform.localScale = scaleTarget;
    }

}
