/*
 * Loads a fixed list of asset bundles when the object starts, each one awaited before the next.
 * The first three bundles are only opened and left loaded. Each of the remaining five supplies a
 * prefab named like its bundle, which is instantiated, parented under "UI Root" and then released
 * from its bundle with Unload(false). Only the register panel gets a script attached at run time.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class testloadAB : MonoBehaviour
{

    void Start()
    {

        Debug.Log(Util.DataPath);
        StartCoroutine(load());
    }

    IEnumerator load()
    {
        Debug.Log("load.............");

        // These three only touch assetBundle and do not unload it, so their contents stay
        // available to the panels loaded after them.
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/Atlas/General.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
        }));
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/common/UIFont.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
        }));
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/common/UIFont1.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
        }));
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/register.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
            // Util.LoadAsset takes the prefab by the name "register" from the bundle just loaded.
            GameObject go = Util.LoadAsset(ab, "register");
            GameObject registerObjectPanel = UnityEngine.Object.Instantiate(go) as GameObject;
            Util.SetTransform(registerObjectPanel, GameObject.Find("UI Root"));
            // Only this panel gets a component added here; the other four keep whatever their
            // prefabs already carry.
            registerObjectPanel.AddComponent<register>();
            Debug.Log(ab.name);
            // Unload(false) frees the bundle data but leaves the instantiated panel in place;
            // ab.name is logged just before that.
            ab.Unload(false);
        }));
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/UILoadRegisterPanel.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
            GameObject go = Util.LoadAsset(ab, "UILoadRegisterPanel");
            GameObject registerObjectPanel = UnityEngine.Object.Instantiate(go) as GameObject;
            Util.SetTransform(registerObjectPanel, GameObject.Find("UI Root"));
            Debug.Log(ab.name);
            // Same pattern as the register step; the panel stays in the scene after its bundle is
            // unloaded.
            ab.Unload(false);
        }));
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/loginPanel.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
            GameObject go = Util.LoadAsset(ab, "loginPanel");
            GameObject registerObjectPanel = UnityEngine.Object.Instantiate(go) as GameObject;
            Util.SetTransform(registerObjectPanel, GameObject.Find("UI Root"));
            Debug.Log(ab.name);
            ab.Unload(false);
        }));
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/Register/register/findPassWord.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
            GameObject go = Util.LoadAsset(ab, "findPassWord");
            GameObject registerObjectPanel = UnityEngine.Object.Instantiate(go) as GameObject;
            Util.SetTransform(registerObjectPanel, GameObject.Find("UI Root"));
            Debug.Log(ab.name);
            ab.Unload(false);
        }));

        // The guide panel is loaded last, after all four register bundles have finished.
        yield return StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/home/UIGuidePanel.assetbundle", (loadFile) =>
        {
            AssetBundle ab = loadFile.assetBundle;
            GameObject go = Util.LoadAsset(ab, "UIGuidePanel");
            GameObject registerObjectPanel = UnityEngine.Object.Instantiate(go) as GameObject;
            Util.SetTransform(registerObjectPanel, GameObject.Find("UI Root"));
            Debug.Log(ab.name);
            ab.Unload(false);
        }));

    }

    // Update is called once per frame
    void Update()
    {

    }

}
