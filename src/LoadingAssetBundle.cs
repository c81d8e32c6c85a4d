/*
 * Runs a loading screen that fills `GameManager.assetbunldList` with prefabs while a progress bar
 * advances, then hands over to `GameLogic`. `Start` empties the shared list and starts
 * `LoadResource`. In "freeBtn" mode it loads items from Resources, one every half second.
 * Otherwise it reads a bundle file from persistent storage, XOR-decodes a text asset inside it,
 * and opens the decoded bytes as a second bundle whose main asset name picks the name list to
 * load. `FixedUpdate` fills the bar at `fSpeed`, which the loaders raise to 0.5 when done; at 1
 * the bar is hidden and `GameLogic` is added.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class LoadingAssetBundle : MonoBehaviour
{
    /// <summary>
    /// Filled by `initFreeObjs`, which `Start` calls first because the "freeBtn" branch of
    /// `LoadResource` reads it.
    /// </summary>
    public ArrayList freeObjsList;
    public UIProgressBar _progressBar;
    public UITexture bg;
    /// <summary>
    /// Bar fill per second. At 0.2 an empty bar needs 5 seconds to reach 1; at 0.5 it needs 2
    /// seconds.
    /// </summary>
    private float fSpeed = 0.2f;
    // Use this for initialization
    void Start()
    {
        initFreeObjs();
        ManagerXML.OnInstance().instanceAnimalCategory();
        GameManager.initNameList();
        // The shared list is emptied before loading, so the count checked at the end of
        // `LoadBundle` only covers what this screen adds.
        for (int i = 0; i < GameManager.assetbunldList.Count; i++)
        {
            GameManager.assetbunldList[i] = null;
        }       
        GameManager.assetbunldList.Clear();
        loadingAssetBundle();
    }

    public void loadingAssetBundle()
    {
        StartCoroutine(LoadResource());
    }

    IEnumerator LoadResource()
    {
        string strPath = string.Empty;
        string strname = string.Empty;
        
        Debug.Log (AnimalCategory.m_AnimalCategory.Count);
        if (Constants.ARType.Equals ("freeBtn")) {
            for(int i=0; i<freeObjsList.Count; i++)
            {
                // The wait comes before each load, so with N free items the last one is added
                // after about N × 0.5 seconds.
                yield return new WaitForSeconds(0.5f);
                strname = freeObjsList[i].ToString();
                OnLandResouers(strname,i);
            }
            yield break;
        }
        // Drops the last three characters of `ARType` to get the bundle and asset name; for
        // example "abcXYZ" gives "abc". An `ARType` shorter than three characters throws here.
        strname = Constants.ARType.Substring (0,Constants.ARType.Length-3);
        strPath = Application.persistentDataPath + "/CCKindergarten/" + strname + ".assetbundle";
        
        // The read is synchronous; a missing file throws and the coroutine stops before anything
        // is added.
        byte[] bty = File.ReadAllBytes(strPath);
		AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(bty);
		Debug.Log(strPath);
        // The outer bundle carries a text asset with the same name, whose bytes are the encoded
        // inner bundle.
        TextAsset txt = bundle.Load(strname, typeof(TextAsset)) as TextAsset;
        byte[] data = txt.bytes;
        byte[] decryptedData = Decryption(data);
        Debug.Log("decryptedData length:" + decryptedData.Length);
        // The category argument is read before `Unload(false)` below. `Decryption` returns its own
        // array, so unloading the outer bundle does not touch the bytes passed on.
        StartCoroutine(LoadBundle(decryptedData, bundle.mainAsset.name));
        bundle.Unload(false);
    }
    /// <summary>
    /// Opens the decoded bytes as a bundle asynchronously, then adds one object per name in the
    /// matching `GameManager` list, yielding a frame between loads. A category matching none of the
    /// five names adds nothing.
    /// </summary>
    IEnumerator LoadBundle(byte[] decryptedData, string category)
    {
        AssetBundleCreateRequest acr = AssetBundle.CreateFromMemory(decryptedData);
        yield return acr;
        AssetBundle bundle = acr.assetBundle;

        if(category.Equals("land"))
        {
            
                for (int i = 0; i < GameManager.LandAnimalNameList.Count; i++)
            {
                // Only the land branch also waits 0.1 seconds before each load.
                yield return new WaitForSeconds(0.1f);
                GameManager.assetbunldList.Add(bundle.Load(GameManager.LandAnimalNameList[i]));
                yield return new WaitForEndOfFrame();
            }
            
        }
		
		else if(category.Equals("sky"))
        {
            for(int i=0;i<GameManager.SkyAnimalNameList.Count;i++)
            {
                GameManager.assetbunldList.Add(bundle.Load(GameManager.SkyAnimalNameList[i]));
                yield return new WaitForEndOfFrame();
            }
        }
        
        else if(category.Equals("dinosaur"))
        {

            for (int i = 0; i < GameManager.DinosaursAnimalNameList.Count; i++)
            {
                GameManager.assetbunldList.Add(bundle.Load(GameManager.DinosaursAnimalNameList[i]));
                yield return new WaitForEndOfFrame();
            }
        }
        
        else if(category.Equals("insect"))
        {
           
            for (int i = 0; i < GameManager.InsertAnimalNameList.Count; i++)
            {
                GameManager.assetbunldList.Add(bundle.Load(GameManager.InsertAnimalNameList[i]));
                yield return new WaitForEndOfFrame();
            }
        }

        else if(category.Equals("ocean"))
        {
            
           for (int i = 0; i < GameManager.OceanAnimalNameList.Count; i++)
            {
                GameManager.assetbunldList.Add(bundle.Load(GameManager.OceanAnimalNameList[i]));
                yield return new WaitForEndOfFrame();
            }
        }
        Debug.Log (GameManager.assetbunldList.Count);
        // The bar speeds up and the inner bundle is unloaded only when the list holds exactly 20
        // entries. The `fSpeed > 0` test keeps a bar already zeroed by `OnHide` from moving again.
        if (GameManager.assetbunldList.Count == 20) {
            if (fSpeed > 0) {
                fSpeed = 0.5f;
            }
            bundle.Unload(false);
        }
    }
    public void FixedUpdate()
    {
        // Inside `FixedUpdate`, `Time.deltaTime` is the fixed step. With a 0.02 s step and speed
        // 0.2, each step adds 0.004.
        _progressBar.value += Time.deltaTime * fSpeed;
        // `OnHide` sets both the value and `fSpeed` to 0, so the bar stays at 0 and this branch
        // does not run again afterwards.
        if(_progressBar.value >= 1.0f)
        {
            OnHide();
            AssetsManager.extractAssets(true);
            GameLogic component = gameObject.AddComponent<GameLogic>();
            
        }
    }
    void OnGUI()
    {
        
    }
    void OnLandResouers(string strName,int index)
    {
        
        // "cc2" loads the same resource as "cc".
        if(strName.Equals("cc2"))
        {
            strName = "cc";
        }
        GameManager.assetbunldList.Add(Resources.Load("freeAnimal/" + strName));
        // The last free item raises the bar speed, so filling finishes soon after it is loaded.
        if (index == freeObjsList.Count - 1) {
            fSpeed = 0.5f;
        }
        Debug.Log (strName);
    }
    /// <summary>
    /// Works on a copy, so the text asset's own byte array is left unchanged.
    /// </summary>
    byte[] Decryption(byte[] data)
    {
        byte[] de_data = new byte[data.Length];
        for (int c = 0; c < data.Length; c++)
        {
            de_data[c] = data[c];
        }
		string psrt = "YOUR_XOR_KEY";
        packXor(de_data, de_data.Length, psrt);
        return de_data;
    }

    /// <summary>
    /// XORs each byte with the key characters in turn, wrapping round. With a key of length 3 and 5
    /// bytes, the key indices used are 0, 1, 2, 0, 1. The `(byte)` cast keeps the low 8 bits of
    /// each char, and applying the same key twice restores the data.
    /// </summary>
    static void packXor(byte[] _data, int _len , string _pstr)
    {
        int iLen = _len;
        int keyLen = 0;
        for (int i = 0; i < iLen; i++)
        {
            if (keyLen >= _pstr.Length)
            {
                keyLen = 0;
            }
            _data[i] ^= (byte)_pstr[keyLen++];
        }
    }

   
                
    public void initFreeObjs()
    {
        freeObjsList = new ArrayList();
        for (int i = 0; i < Constants.FREE_OBJ_LIST.Length; i++)
        {
            freeObjsList.Add(Constants.FREE_OBJ_LIST[i]);
        }
    }
    /// <summary>
    /// Also zeroes `fSpeed`, which stops `FixedUpdate` from filling the bar again.
    /// </summary>
    public void OnHide()
    {
        _progressBar.value = 0;
        fSpeed= 0;
        bg.gameObject.SetActive(false);
        _progressBar.gameObject.SetActive(false);
    }
}
