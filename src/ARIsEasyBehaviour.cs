/*
 * Connects EasyAR scanning to a server unlock flow. Awake initializes the EasyARBehaviour in the
 * scene and subscribes to each augmenter's TextMessage event. Each decoded barcode that differs
 * from the last one is posted with a device id by the SendDate coroutine. A successful JSON reply
 * names a product: its PlayerPrefs unlock flag is set, GameManager.assetType and
 * Constance._bookType are assigned, the scan is recorded, and the DownLoad scene loads. The event
 * handler and the coroutine share barcodeTemp to suppress repeated requests.
 */
using UnityEngine;
using System.Collections;
using EasyAR;
using System;
using LitJson;
public class ARIsEasyBehaviour : SingletonMonoBase<ARIsEasyBehaviour>,UIMgr.ILoadUIListener {

	/// <summary>
	/// Last barcode passed on to SendDate; the handler drops an exact repeat of it, and a network
	/// error resets it to empty so the same code can be sent again.
	/// </summary>
	private string barcodeTemp = string.Empty;
	private const string title = "Pleaser enter KEY first!";  
	private const string boxtitle = "===PLEASE ENTER YOUR KEY HERE===";
	private const string keyMessage = "Steps to create the key for this sample:\n" +  
		"  1. login www.easyar.com\n" +  
			"  2. create app with\n" +  
				"      Name: HelloAR (Unity)\n" +  
				"      Bundle ID: cn.easyar.samples.unity.helloar\n" +  
				"  3. find the created item in the list and show key\n" +  
				"  4. replace all text in TextArea with your key";
	
	[TextArea(1, 10)]  
	public string Key;  
	
	void Awake () {  
		EasyARBehaviour easyarBehaviour = FindObjectOfType<EasyARBehaviour>();  
		// The placeholder check only logs an error; Initialize still runs whatever the key holds.
		if (easyarBehaviour.Key.Contains(boxtitle)) {  
			Debug.LogError(title + " " + keyMessage);  
		}
		easyarBehaviour.Initialize(); 
		// Handlers are attached after Initialize; every augmenter listed by ARBuilder.Instance
		// gets the same handler, so a code from any of them goes through the same dedup check.
		foreach (AugmenterBaseBehaviour augmenterBaseBehaviour in ARBuilder.Instance.AugmenterBehaviours) {  
			augmenterBaseBehaviour.TextMessage += textMesaaget;  
		}
	}  
	
	private void textMesaaget(AugmenterBaseBehaviour augmenterBaseBehaviour, string barcode) {  
		Debug.Log("barcode: " + barcode);
		// A code seen again, for example while it stays in view of the camera, sends no second
		// request until barcodeTemp changes or is cleared.
		if (barcode.Equals(barcodeTemp)) {
			Log.Debug ("识别二维码相同..................");
			return;
		}
		barcodeTemp = barcode;
		// Mobile builds send the device id stored in PlayerPrefs; other platforms send a fixed id.
		if(Application.isMobilePlatform)
		{
			StartCoroutine(SendDate(barcode,PlayerPrefs.GetString("CCKindergartenDeviceId")));
		}
		else
		{
			StartCoroutine(SendDate(barcode,"8888888888888888"));
		}
	}

	public IEnumerator SendDate(string code,string deviceId)
	{
		// With no network the coroutine ends before any request, and barcodeTemp keeps the code.
		if(!Util.NetAvailable)
			yield break;
		WWWForm form = new WWWForm();
		string url = "http://203.0.113.10:8080/Authentication";

		form.AddField("id", code);
		form.AddField("deviceid", deviceId);
		
		WWW getData = new WWW (url,form);
		// Yielding the WWW object suspends the coroutine until the response or an error arrives.
		yield return getData;
		// On error the remembered barcode is cleared, so a rescan of the same code retries; a tip
		// shows for 5 seconds.
		if(getData.error != null)
		{
			Log.Debug("链接出错 。。。" + getData.error);
			barcodeTemp = string.Empty;
			UIManager.getInstance().showTextTips("连接服务器出错，请稍后重试", 5f);
		}else{
			Debug.Log ("链接成功");
			Debug.Log (getData.text);
			
			JsonData jd = JsonMapper.ToObject(getData.text);
			string  successValue = jd["sccess"].ToString();
			// Success must match "True" exactly, while failure is compared lowercased; a value
			// matching neither shows nothing.
			if(successValue.Equals("True"))
			{
				string  productName = jd["product"].ToString();
				// Every product branch follows one pattern. If its flag is already 1, a tip
				// appears and the coroutine stops. Otherwise it sets the flag, asset type and book
				// type, starts the recording coroutine with the stored telephone, a per-product
				// number and the code, then loads the DownLoad scene.
				if (productName.Equals("魔法涂涂乐1")){
					if(PlayerPrefs.GetInt(Constance.FenleLix_UnLock) == 1){
						UIManager.getInstance().showTextTips("您已解锁", 5f);
						yield break;
					}else{

						PlayerPrefs.SetInt(Constance.FenleLix_UnLock, 1);
						GameManager.assetType = AssetType.FENLELIX;
						Constance._bookType = BookType.All;
						StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"6", code));
						Application.LoadLevel(SceneName.DownLoad);
					}
				}else if(productName.Equals("动物系列")){
					if(PlayerPrefs.GetInt(Constance.MagicZoo_UnLock) == 1){
						UIManager.getInstance().showTextTips("您已解锁", 5f);
						yield break;
					}else{
						PlayerPrefs.SetInt(Constance.MagicZoo_UnLock, 1);
						GameManager.assetType = AssetType.MAGICZOO;
						Constance._bookType = BookType.All;
						StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"1", code));
						Application.LoadLevel(SceneName.DownLoad);
					}
				}else if(productName.Equals("魔法恐龙馆")){
					if(PlayerPrefs.GetInt(Constance.MagicDinosaur_UnLock) == 1){
						UIManager.getInstance().showTextTips("您已解锁", 5f);
						yield break;
					}else{
						PlayerPrefs.SetInt(Constance.MagicDinosaur_UnLock, 1);
						GameManager.assetType = AssetType.MAGICDINOSAUR;
						Constance._bookType = BookType.All;
						StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"2", code));
						Application.LoadLevel(SceneName.DownLoad);
					}
				}else if(productName.Equals("魔法水果英语")){
					 if(PlayerPrefs.GetInt(Constance.MagicFruitsEnglish_Unlock) == 1){
						UIManager.getInstance().showTextTips("您已解锁", 5f);
						yield break;
					}else{
						PlayerPrefs.SetInt(Constance.MagicFruitsEnglish_Unlock, 1);
						GameManager.assetType = AssetType.MAGICFRUITSENGLISH;
						Constance._bookType = BookType.All;
						StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"4", code));
						Application.LoadLevel(SceneName.DownLoad);
					}
				}else if(productName.Equals("七田真闪卡")){
					if(PlayerPrefs.GetInt(Constance.QiTianZhen_Unlock) == 1){
						UIManager.getInstance().showTextTips("您已解锁", 5f);
						yield break;
					}else{
						PlayerPrefs.SetInt(Constance.QiTianZhen_Unlock, 1);
						GameManager.assetType = AssetType.QITIANZHEN;
						Constance._bookType = BookType.All;
						StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"8", code));
						Application.LoadLevel(SceneName.DownLoad);
					}
				}else if(productName.Equals("快易典绘本")){
					if(PlayerPrefs.GetInt(Constance.RainDrop_Unlock) == 1){
						UIManager.getInstance().showTextTips("您已解锁", 5f);
						yield break;
					}else{
						PlayerPrefs.SetInt(Constance.RainDrop_Unlock, 1);
						GameManager.assetType = AssetType.RAINDROP;
						Constance._bookType = BookType.All;
						StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"9", code));
						Application.LoadLevel(SceneName.DownLoad);
					}
				}else if(productName.Equals("海论绘本")){
					// This branch and the next unlock only when the device name contains "ipad" in
					// any letter case; on other devices they show a tip and set nothing.
					string deviceName = SystemInfo.deviceName;
					if(deviceName.ToLower().Contains("ipad")){
						if(PlayerPrefs.GetInt(Constance.GalsaRio_Unlock) == 1){
							UIManager.getInstance().showTextTips("您已解锁", 5f);
							yield break;
						}else{
							PlayerPrefs.SetInt(Constance.GalsaRio_Unlock, 1);
							GameManager.assetType = AssetType.GALSARIO;
							Constance._bookType = BookType.All;
							StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"10", code));
							Application.LoadLevel(SceneName.DownLoad);
						}
					}else{
						UIManager.getInstance().showTextTips("绘本类图书仅限在ipad下使用。", 5f);
						yield break;
					}
					
					
				}else if(productName.Equals("果宝三国")){
					string deviceName = SystemInfo.deviceName;
					if(deviceName.ToLower().Contains("ipad")){
						if(PlayerPrefs.GetInt(Constance.ThreeCountry_Unlock) == 1){
							UIManager.getInstance().showTextTips("您已解锁", 5f);
							yield break;
						}else{
							PlayerPrefs.SetInt(Constance.ThreeCountry_Unlock, 1);
							GameManager.assetType = AssetType.THREECOUNTRY;
							Constance._bookType = BookType.All;
							StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"11", code));
							Application.LoadLevel(SceneName.DownLoad);
						}
					}else{
						UIManager.getInstance().showTextTips("绘本类图书仅限在ipad下使用。", 5f);
						yield break;
					}
					
					
				}else if(productName.Equals("魔法地垫")){
					// This branch sets its flag without checking it first, so a repeated scan
					// repeats the whole unlock and scene load.
					PlayerPrefs.SetInt(Constance.MagicMat_UnLock, 1);
					GameManager.assetType = AssetType.MAGICMAT;
					Constance._bookType = BookType.All;
					
					StartCoroutine(ConnectionToolPro.OnRecordQrcode("recorduserqrcode", PlayerPrefs.GetString(Constance.TELEPHONE),"7", code));
					Application.LoadLevel(SceneName.DownLoad);
				}else{
					// An unrecognized product name ends the coroutine with no message.
					yield break;
				}
				// Reached only after an unlock branch falls through; the tip shows for 3 seconds.
				UIManager.getInstance().showTextTips("恭喜您！解锁成功！", 3f);
				
			}else if(successValue.ToLower().Equals("false")){
				// On failure the server's own message field is shown for 8 seconds.
				UIManager.getInstance().showTextTips(jd["message"].ToString(), 8f);
			}
			
		}
		
	}

	#region ILoadUIListener implementation
	/// <summary>
	/// Both listener callbacks are empty, so UI load completion and failure are ignored.
	/// </summary>
	public void FiniSh(BaseUI ui)
	{
	}
	public void Failure()
	{
		
	}
	#endregion
}
