/*
 * Loads the scanner panel asset bundle when the component starts and instantiates the panel under
 * the "UI Root" object. It attaches UIScannerCodePanel to drive the panel, then unloads the bundle
 * while keeping the objects already loaded from it.
 */
using UnityEngine;
using System.Xml.Serialization;
public class BarCodeScannerStarup : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/home/UIScannerCodePanel.assetbundle", delegate (WWW loadFile)
        {
            AssetBundle bundle = loadFile.assetBundle;
            GameObject asset = Util.LoadAsset(bundle, "UIScannerCodePanel");

            GameObject qrScannerGame = Instantiate(asset) as GameObject;//根据预设生成的ui对象
            Util.SetTransform(qrScannerGame, GameObject.Find("UI Root"));//将根据预设生成的对象作为父物体根UIROOT的子物体

            qrScannerGame.AddComponent<UIScannerCodePanel>(); //添加脚本			

            bundle.Unload(false);//释放资源
        }));
    }
}
