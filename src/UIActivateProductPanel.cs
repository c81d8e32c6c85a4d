/*
 * Lists the user's purchased items. Start shows the loading overlay and requests the items for the
 * stored phone. On reply id "100", OnGetPurchItem loads a row prefab from an asset bundle and adds
 * one row per purchaseitem entry, showing its itemName and unlockTime. Cancel returns to the
 * settings panel.
 */
using UnityEngine;
using LitJson;
using System;

public class UIActivateProductPanel : SingletonMonoBase<UIActivateProductPanel>, UIMgr.ILoadUIListener
{
    private UISprite cancel;

    private GameObject activateProduceItem;
    // Use this for initialization
    void Start()
    {
        cancel = transform.FindChild("top/cancel").GetComponent<UISprite>();
        // Plain assignment replaces any click handlers already on the cancel sprite.
        UIEventListener.Get(cancel.gameObject).onClick = OnCancel;
        UILoadingPanel.OnInstance().OnShow(0);
        StartCoroutine(ConnectionToolPro.OnGetPurchaseItem(Constance.GETPURCHASEITEM,PlayerPrefs.GetString(Constance.TELEPHONE), OnGetPurchItem));
    }

    private void OnCancel(GameObject go)
    {
        SingletonMonoBase<UISettingPanel>.Instance.OnShow();
        Destroy(this.gameObject);
    }


    private void OnGetPurchItem(WWW data)
    {
        // The loading overlay is hidden only on the success path, after the rows are built.
        if (data.error != null)
        {

        }
        else
        {
            Debug.Log(data.text.ToString());
            JsonData jd = JsonMapper.ToObject(data.text);


            if (jd["id"].ToString().Equals("100"))
            {
                StartCoroutine(ComUtil.LoadResoures(Util.DataPath + "uiprefabs/setting/ActivateProduct.assetbundle", loadFile =>
                {
                    AssetBundle assetBundle = loadFile.assetBundle;
                    activateProduceItem = Util.LoadAsset(assetBundle, "ActivateProduct");
                    for (int i = 0; i < jd["purchaseitem"].Count; i++)
                    {
                        GameObject but = (GameObject)Instantiate(activateProduceItem);
                        but.transform.parent = this.transform;
                        // Rows stack downward 60 units apart from y = 330: row 0 sits at 330 and
                        // row 2 at 210.
                        but.transform.localPosition = new Vector3(0, 330 - i * 60, 0);
                        but.transform.localScale = Vector3.one;
                        UILabel But = but.transform.FindChild("Product").GetComponent<UILabel>();
                        But.text = jd["purchaseitem"][i]["itemName"].ToString();
                        But = but.transform.FindChild("DateTime").GetComponent<UILabel>();
                        But.text = jd["purchaseitem"][i]["unlockTime"].ToString();
                    }
                    // Unload(false) keeps the loaded prefab and the rows created from it.
                    assetBundle.Unload(false);
                    UILoadingPanel.OnInstance().OnHide();
                }));
            }
        }
    }

    public void FiniSh(BaseUI ui)
    { }

    public void Failure() { }

}
