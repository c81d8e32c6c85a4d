/*
 * Turns a model name into its category, its animation list and its scene prefab name through
 * static switch lookups, and plays that model's sounds from FenlelixGameLogic._DictSounds.
 * playNameSound picks clips by key prefix for the model's category and passes them to the
 * playSound coroutine. playSound plays them one after another on a single AudioSource, through a
 * MonoBehaviour that the caller supplies. getScenesByName and setSizeByName share scene names: the
 * first returns a name, the second places and scales a scene object by that name. An unknown model
 * name yields an empty string, an empty list or no change, and sounds are only found once
 * FenlelixGameLogic.loadingSounds has filled the dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static lookups keyed by a model name, the same name a card target carries. They map it to its
/// type, its animation list and its scene, and fetch its clips from FenlelixGameLogic._DictSounds.
/// </summary>
public class FenlelixNameUtils : MonoBehaviour
{
    /// <summary>
    /// Instance dictionary, separate from the static FenlelixGameLogic._objDict that getSoundRes
    /// reads.
    /// </summary>
    public Dictionary<string, UnityEngine.Object> _objDict = new Dictionary<string, Object>();
    private static Dictionary<string, int> ts;
    private static Dictionary<string, int> tt;
    private static Dictionary<string, int> tu;
    private static Dictionary<string, int> tw;

    public static bool isFreeObjs(string name){
        // Returns false for every name.
        bool flag = false;
        return flag;
    }

    /// <summary>
    /// 角色叫声
    /// </summary>
    /// <returns>执行动作所需要的时间</returns>
    public static float playNameSound(MonoBehaviour behaviour, AudioSource audio, string name)
    {

        // The result covers only the name clips: for an animal it is clip02's length plus 0.5 plus
        // clip03's length, e.g. 2.0 s and 1.5 s give 4.0. The opening clip, its 1 s gap and clip04
        // are not counted, and non-animals return 0. The sounds run on behaviour's coroutine after
        // the method has returned.
        float timelong = 0.0f;
        string type = getAnimalType(name);//获取动物种类
        // Every call starts with the shared clip keyed "chuchang"; playSound reads clipOne.length,
        // so this key must be present in the dictionary.
        string path = "chuchang";
        AudioClip clip01 = null;
        if (FenlelixGameLogic._DictSounds.ContainsKey(path)) {
            FenlelixGameLogic._DictSounds.TryGetValue(path,out clip01);
        }
        if (type == "animal")//如果是动物
        {
            // Animals use the key prefixes fenlelix_c_, fenlelix_e_ and fenlelix_Cn_ plus the model
            // name, played in that order after the opening clip.
            path = "fenlelix_c_" + name;
            AudioClip clip02 = null;
            if (FenlelixGameLogic._DictSounds.ContainsKey(path))
            {
                FenlelixGameLogic._DictSounds.TryGetValue(path, out clip02);
            }
            path = "fenlelix_e_" + name;
            AudioClip clip03 = null;
            if (FenlelixGameLogic._DictSounds.ContainsKey(path))
            {
                FenlelixGameLogic._DictSounds.TryGetValue(path, out clip03);
            }
            // A missing clip02 gives a base of zero, so only clip03's length remains; e.g. no
            // clip02 and a 1.5 s clip03 give 1.5.
            timelong = clip02 != null ? clip02.length + 0.5f : 0f;
            if (clip03 != null)
            {
                timelong += clip03.length;
            }
            path = "fenlelix_Cn_" + name;
            AudioClip clip04 = null;
            if (FenlelixGameLogic._DictSounds.ContainsKey(path))
            {
                FenlelixGameLogic._DictSounds.TryGetValue(path, out clip04);
            }
            // The fourth argument makes the animal sequence up to four sounds long.
            behaviour.StartCoroutine(playSound(audio, clip01, clip02, clip03,clip04));
        }
        else//如果不是动物
        {
            // Everything that is not "animal" takes this path, including names getAnimalType does
            // not know, which come back as an empty string. It uses fenlelix_n_ then fenlelix_Cn_, and
            // no fourth clip is passed.
            path = "fenlelix_n_" + name;
            AudioClip clip02 = null;
            if (FenlelixGameLogic._DictSounds.ContainsKey(path))
            {
                FenlelixGameLogic._DictSounds.TryGetValue(path, out clip02);
            }
            path = "fenlelix_Cn_" + name;
            AudioClip clip03 = null;
            if (FenlelixGameLogic._DictSounds.ContainsKey(path))
            {
                FenlelixGameLogic._DictSounds.TryGetValue(path, out clip03);
               
            }
            // clipFour takes its default of null, so this sequence ends after clip03.
            behaviour.StartCoroutine(playSound(audio, clip01, clip02, clip03));
        }
        return timelong;
    }

    /// <summary>
    /// 依次播放声音
    /// </summary>
    public static IEnumerator playSound(AudioSource audio, AudioClip clipOne, AudioClip clipTwo, AudioClip clipThree, AudioClip clipFour = null)
    {
        // Sets the shared isPlayingJieShao flag when the sequence starts; nothing in this method
        // clears it.
        FenlelixGameManager.isPlayingJieShao = true;
        audio.clip = clipOne;
        audio.Play();
        // clipTwo starts after clipOne's length plus 1 s, and each later clip starts after its
        // predecessor's length plus 0.5 s. E.g. clips of 2, 3 and 1 s start at 0, 3 and 6.5 s.
        yield return new WaitForSeconds(clipOne.length+1f);
        if (clipTwo != null)
        {
            // All clips share one AudioSource, so assigning a clip and calling Play replaces the
            // one playing; the waits keep each clip from cutting off the one before it.
            audio.clip = clipTwo;
            audio.Play();
        }
        if (clipThree != null)
        {
            // The wait is measured from clipTwo; a null clipTwo adds no wait.
            if (clipTwo != null)
            {
                yield return new WaitForSeconds(clipTwo.length + 0.5f);
            }
            // With clipTwo null, clipThree starts right after clipOne's wait.
            audio.clip = clipThree;
            audio.Play();
        }
        if (clipFour !=null)
        {
            // Likewise a null clipThree adds no wait.
            if (clipThree != null)
            {
                yield return new WaitForSeconds(clipThree.length + 0.5f);
            }
            // With clipThree null, clipFour starts without a further wait.
            audio.clip = clipFour;
            audio.Play();
        }
    }

    /// <summary>
    /// Reads from FenlelixGameLogic._objDict, not _DictSounds. A null name, a missing key, or an
    /// entry that is not an AudioClip all return null.
    /// </summary>
    private static AudioClip getSoundRes(string soundName)
    {
        // The log comes before the null check, so a null name logs only the prefix.
        Debug.Log("play soud"+soundName);
        if (soundName == null)
        {
            return null;
        }
        if (FenlelixGameLogic._objDict.ContainsKey(soundName))
        {
            AudioClip sound = FenlelixGameLogic._objDict[soundName] as AudioClip;
            return sound;
        }
        else
        {
            Debug.Log("sound is not found");
            return null;
        }
    }

    /// <summary>
    /// 获取动物种类
    /// </summary>
    public static string getAnimalType(string AnimalName)
    {
        // Returns "animal", "CC", "fruit", "marineanimals" or "vehicle"; any other name, null
        // included, falls through to the empty string. In playNameSound only "animal" changes
        // which clips are chosen.
        string typereturn = string.Empty;
        switch (AnimalName)
        {
            case "baozi":
            case "changjinglu":
            case "daxiang":
            case "jianlong":
            case "laohu":
            case "meihualu":
            case "niu":
            case "xiniu":
            case "yang":
            case "zhu":
                typereturn = "animal";
                break;
            case "cc":
                // The only category spelled in upper case, so callers must compare against "CC"
                // exactly.
                typereturn = "CC";
                break;
            case "caomei":
            case "chengzi":
            case "fanqie":
            case "huluobo":
            case "lajiao":
            case "pingguo":
            case "putao":
            case "xigua":
            case "yangtao":
            case "yumi":
                typereturn = "fruit";
                break;

            case "dabaisha":
            case "haigui":
            case "fufen":
            case "haima":
            case "haitun":
            case "haixiang":
            case "jianyu":
            case "shiziyu":
            case "xiaochouyu":
            case "zhangyu":
                typereturn = "marineanimals";
                break;
            case "fanchuan":
            case "feiji":
            case "huoche":
            case "jipuche":
            case "jiaobanji":
            case "kuaiting":
            case "motuoche":
            case "xiaofangche":
            case "zhishengfeiji":
            case "zixingche":
                typereturn = "vehicle";
                break;
           
        }
        return typereturn;
    }

    /// <summary>
    /// 根据模型名称获取所有动画的名称
    /// </summary>
    public static List<audioItem> getAnimationNames(string name)
    {
        // Builds a new list on each call, and an unknown name gives an empty list. Every listed
        // model starts with an idle entry, spelled "Idle" for baozi and jianlong and "idle" for
        // the rest, so a case-sensitive lookup must use these strings as written.
        List<audioItem> list = new List<audioItem>();
        // Across all entries the fourth flag is false. The second flag is true only for the
        // animals' zou and pao entries, and the third flag is true only for some animal entries
        // and for every non-idle vehicle entry.
        switch (name)
        {
            case "baozi":
                list.Add(new audioItem("Idle", false, false,false));
                list.Add(new audioItem("zou", true, false, false));
                list.Add(new audioItem("toubu", false, true, false));
                break;
            case "changjinglu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("pao", true, true, false));
                list.Add(new audioItem("zou",true, true, false));
                break;
            case "daxiang":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("shenti", false, true, false));
                list.Add(new audioItem("toubu", false, true, false));
                break;
            case "jianlong":
                list.Add(new audioItem("Idle", false, false, false));
                list.Add(new audioItem("pao", true, false, false));
                break;
            case "laohu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("hou", false, true, false));
                list.Add(new audioItem("zou", true, false, false));
                break;
            case "meihualu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chi", false, false, false));
                list.Add(new audioItem("zunxia",false,true,false));
                break;
            case "niu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("gongji", false, true, false));
                list.Add(new audioItem("zou",true, true, false));
                break;
            case "xiniu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("toubu", false, true, false));
                list.Add(new audioItem("zou",true, false, false));
                break;
            case "yang":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("jiao", false, true, false));
                list.Add(new audioItem("weiba",false, false, false));
                break;
            case "zhu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("jiao", false, false, false));
                list.Add(new audioItem("pao", true, false, false));
                break;
            // Fruit entries set every flag to false; most have idle plus chufa, lajiao has only
            // idle, and yangtao adds chufa1 and chufa2.
            case "caomei":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            case "chengzi":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            case "fanqie":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            case "huluobo":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            case "lajiao":
                list.Add(new audioItem("idle", false, false, false));
                break;
            case "pingguo":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            case "putao":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            case "xigua":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            case "yangtao":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                list.Add(new audioItem("chufa1", false, false, false));
                list.Add(new audioItem("chufa2", false, false, false));
                break;
            case "yumi":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, false, false));
                break;
            // Sea creature entries also set every flag to false; each ends with youquan, which is
            // the only entry after idle for shiziyu and zhangyu.
            case "dabaisha":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("gongji", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
               
                break;
            case "haigui":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("feiwu", false, false, false));
                list.Add(new audioItem("zhuanquan", false, false, false));
                break;
            case "fufen":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("fansheng", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            case "haima":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("tiao", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            case "haitun":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("wanqiu", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            case "haixiang":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("angtou", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            case "jianyu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("suoxunshiwu", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            case "shiziyu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            case "xiaochouyu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("kuaizhuan", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            case "zhangyu":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("youquan", false, false, false));
                break;
            // Vehicle entries set the third flag on every non-idle entry; feiji has four such
            // entries, fanchuan has one, and the rest have chufa and chufa1.
            case "fanchuan":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                break;
            case "feiji":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("shangsheng", false, true, false));
                list.Add(new audioItem("youzhuan", false, true, false));
                list.Add(new audioItem("pasheng", false, true, false));
                list.Add(new audioItem("zuozhuan", false, true, false));
                break;
            case "huoche":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
            case "jipuche":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
            case "jiaobanji":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
            case "kuaiting":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
            case "motuoche":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
            case "xiaofangche":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
            case "zhishengfeiji":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
            case "zixingche":
                list.Add(new audioItem("idle", false, false, false));
                list.Add(new audioItem("chufa", false, true, false));
                list.Add(new audioItem("chufa1", false, true, false));
                break;
        }
        return list;
    }

    public static void playAnimatorSound(AudioSource audio,string path, bool isLoop, bool isFromAssetbundle=false,MonoBehaviour behaviour = null)
    {
        AudioClip clip = null;
        if (isFromAssetbundle)
        {

        }
        else
        {
            // path is used as the dictionary key as given; no prefix is added here.
            if (FenlelixGameLogic._DictSounds.ContainsKey(path))
            {
                FenlelixGameLogic._DictSounds.TryGetValue(path, out clip);
            }
            
            if (clip != null)
            {
                // Assigning the clip and calling Play replaces whatever the source was playing,
                // including a playSound sequence on the same source.
                audio.clip = clip;
                audio.loop = isLoop;
                audio.Play();
            }
            else
            {
                Debug.Log(path + "is not found");
            }
        }
    }

    /// <summary>
    /// 根据模型名称获取场景名称
    /// </summary>
    public static string getScenesByName(string modleName)
    {
        // Returns a scene prefab key for vehicles and most fruit, and the word "empty" for putao,
        // chengzi and yangtao. Any other name, including every land animal and sea creature, gives
        // the empty string, so callers get two different results that both mean no scene.
        string sceneName = string.Empty;
        switch (modleName)
        {
            case "fanchuan":
            case "kuaiting": 
                // Both boats share the water scene, four road vehicles share fenlelix_gonglu, and
                // motuoche and zixingche share one scene.
                sceneName = "fenlelix_shui";
                break;
            case "feiji":
                sceneName = "fenlelix_feijichangjing";
                break;
            case "zhishengfeiji":
                sceneName = "fenlelix_zhishengfeiji_changjing";
                break;
            case "huoche":
            case "jipuche":
            case "jiaobanji":
            case "xiaofangche":
                sceneName = "fenlelix_gonglu";
                break;
            case "motuoche":
            case "zixingche":
                sceneName = "fenlelix_changjing_motuoche";
                break;
            case "caomei":
            case "fanqie":
            case "yumi":
                sceneName = "fenlelix_fruit_dimian";//地面
                break;
            case "pingguo":
                sceneName = "fenlelix_pingguo_changjing";//背景盒子
                break;
            case "huluobo":
            case "xigua":
                sceneName = "fenlelix_fruit_caiban";//切板
                break;
            case "lajiao":
                sceneName = "fenlelix_lajiao_dimian";//地面
                break;
            //不需要加载场景的模型
            case "putao":
            case "chengzi":
            case "yangtao":
                sceneName = "empty";
                break;
        }
        return sceneName;
    }

    /// <summary>
    /// 场景的大小·位置·及角度
    /// </summary>
    public static void setSizeByName(string sceneName, GameObject go)
    {
        // Values are local to the parent, so they only hold under the same parent transform. A
        // scene name not listed leaves the transform as it was. Two entries here, fenlelix_haiyang
        // and fenlelix_gonglu01, are never returned by getScenesByName.
        switch (sceneName)
        {
            case "fenlelix_haiyang":
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                go.transform.localEulerAngles = new Vector3(0, 0, 0);
                break;
            // Of the names getScenesByName returns, only fenlelix_gonglu,
            // fenlelix_zhishengfeiji_changjing and fenlelix_feijichangjing are handled here.
            case "fenlelix_gonglu":
                go.transform.localPosition = Vector3.zero;
                // The scale differs on each axis (0.052, 0.05, 0.061), so the road scene is not
                // scaled uniformly.
                go.transform.localScale = new Vector3(0.052f, 0.05f, 0.061f);
                go.transform.localEulerAngles = new Vector3(0, 0, 0);
                break;
            case "fenlelix_gonglu01":
                go.transform.localPosition = new Vector3(-0.005f, 0f, 0f);
                go.transform.localScale = new Vector3(0.136f, 0.12f, 0.09f);
                go.transform.localEulerAngles = new Vector3(-90, 0, 0);
                break;
            case "fenlelix_zhishengfeiji_changjing":
                // Same offset and -90 degree x rotation as fenlelix_gonglu01, with a smaller
                // scale.
                go.transform.localPosition = new Vector3(-0.005f, 0f, 0f);
                go.transform.localScale = new Vector3(0.1f, 0.09f, 0.09f);
                go.transform.localEulerAngles = new Vector3(-90, 0, 0);
                break;
            case "fenlelix_feijichangjing":
                // The airplane scene is the only one moved along z (-0.215) and turned 90 degrees
                // about y.
                go.transform.localPosition = new Vector3(-0.12f, 0f, -0.215f);
                go.transform.localScale = new Vector3(0.095f, 0.1f, 0.029f);
                go.transform.localEulerAngles = new Vector3(0, 90, 0);
                break;
        }
    }
}
