/*
 * Sends account, candy, activity, version, profile, feedback, QR-code and product requests to the
 * server as Unity coroutines, so callers must run each method through StartCoroutine. Most
 * requests follow one pattern: build a plain text string of chosen parameters, hash it with
 * CustomMD5.GetMD5Lower, pass that hash through Hash.EncryptDES to get the sign, then post each
 * field separately passed through Hash.EncryptDES, plus the sign, to Constance.serverIP. The
 * avatar upload instead posts a Base64 body to its own address with its fields in the query
 * string. Most methods hand the finished WWW to an after callback and hide the UILoadingPanel, and
 * several do nothing unless Constance.isLanding is true. Each request that posts first overwrites
 * the one static sign field.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System;
using System.IO;
using LitJson;
using DG.Tweening;
using System.Collections.Generic;
using System.Security.Cryptography;
public class ConnectionToolPro : MonoBehaviour
{
    private static Dictionary<string, int> mk;
    private static string returnCode = string.Empty;
    /// <summary>
    /// Shared by every method and overwritten just before each form is built, so after a call it
    /// holds the sign of the latest request started.
    /// </summary>
    private static string sign=string.Empty;
    /// <summary>
    /// Copied from the Constance.serverIP constant when the class initialises and used as the
    /// target for every form post here except the avatar upload.
    /// </summary>
    private static string url = Constance.serverIP;
    // 用户管理接口
    public static IEnumerator UserInfoManager(System.Action<WWW> after,string action,string phone,string userpwd="")
    {
        Log.Debug(".............................action.................-> "+action);
        // When offline, the coroutine hides the loading panel and ends without calling after, so a
        // caller waiting on the callback gets nothing.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UILoadingPanel.OnInstance().OnHide();
            yield break;
        }
        // An action that matches no case ends the coroutine with nothing posted, no callback and
        // the loading panel left as it was.
        switch (action)
        {
            case "login":
                // For action "login", phone "123" and userpwd "abc", the MD5 is taken of
                // "action=login&phone=123&userpwd=abc" and that hash is passed through EncryptDES
                // to become the sign.
                sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}&userpwd={2}", action, phone, userpwd))));
                WWWForm loginForm = new WWWForm();
                Debug.Log(string.Format("action={0}&phone={1}", action, phone));
                loginForm.AddField("action", Hash.EncryptDES(action));
                loginForm.AddField("phone", Hash.EncryptDES(phone));
                loginForm.AddField("userpwd", Hash.EncryptDES(userpwd));
                loginForm.AddField("sign", sign);
                Log.Debug(url);
                WWW longData = new WWW(url, loginForm);
                yield return longData;
                // Unlike the other cases, the login case does not hide the loading panel before
                // calling after.
                after(longData);
                break;
            case "register":
               
                string signStr =string.Format("action={0}&phone={1}&userpwd={2}", action, phone, userpwd);

                Debug.Log(string.Format("action={0}&phone={1}", action, phone));
                sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(signStr)));
                WWWForm registForm = new WWWForm();
                 
                registForm.AddField("action", Hash.EncryptDES(action));
                registForm.AddField("phone", Hash.EncryptDES(phone));
                registForm.AddField("userpwd", Hash.EncryptDES(userpwd));
                registForm.AddField("sign", sign);
                WWW registData = new WWW(url, registForm);
                yield return registData;
                UILoadingPanel.OnInstance().OnHide();
                after(registData);
                break;
            case "isexistphone":
                // An empty phone ends this case without posting or calling after, and the loading
                // panel stays shown.
                if (string.IsNullOrEmpty(phone))
                    break;

                sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}", action, phone))));
                WWWForm phoneForm = new WWWForm();
                phoneForm.AddField("action", Hash.EncryptDES(action));
                phoneForm.AddField("phone", Hash.EncryptDES(phone));
                phoneForm.AddField("sign", sign);
                WWW phoneData = new WWW(url, phoneForm);
                yield return phoneData;
                UILoadingPanel.OnInstance().OnHide();
                after(phoneData);
                break;
            case "forgetpwd":
                if (string.IsNullOrEmpty(phone))
                    break;
                sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}&userpwd={2}", action, phone, userpwd))));
                Debug.Log(string.Format("action={0}&phone={1}", action, phone));
                WWWForm pswForm = new WWWForm();
                pswForm.AddField("action", Hash.EncryptDES(action));
                pswForm.AddField("phone", Hash.EncryptDES(phone));
                pswForm.AddField("userpwd", Hash.EncryptDES(userpwd));
                pswForm.AddField("sign", sign);
                WWW pswData = new WWW(url, pswForm);
                yield return pswData;
                UILoadingPanel.OnInstance().OnHide();
                after(pswData);
                break;
            case "getusercandy":

                if (string.IsNullOrEmpty(phone))
                {
                    // With no phone, the callback is still called, but with null, so any after
                    // passed for this action must handle a null WWW; the panel is hidden after the
                    // callback returns.
                    after(null);
                    UILoadingPanel.OnInstance().OnHide();
                    break;
                }
                
                sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}", action, phone))));
                WWWForm candyForm = new WWWForm();
                candyForm.AddField("action", Hash.EncryptDES(action));
                candyForm.AddField("phone", Hash.EncryptDES(phone));
                candyForm.AddField("sign", sign);
                WWW candyData = new WWW(url, candyForm);
                yield return candyData;
                // Only this case checks that the panel instance exists before hiding it; the other
                // cases call OnHide on it directly.
                if (UILoadingPanel.OnInstance())
                {
                    UILoadingPanel.OnInstance().OnHide();
                }
                after(candyData);
                break;
            case "getrank":
                // No empty-phone check here, so a rank request is posted even when phone is empty.
                sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}", action, phone))));
                WWWForm rankForm = new WWWForm();
                rankForm.AddField("action", Hash.EncryptDES(action));
                rankForm.AddField("phone", Hash.EncryptDES(phone));
                rankForm.AddField("sign", sign);
                WWW rankData = new WWW(url, rankForm);
                yield return rankData;
                UILoadingPanel.OnInstance().OnHide();
                after(rankData);
                break;
            case "getuser":
                if (string.IsNullOrEmpty(phone))
                    break;
                sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}", action, phone))));
                WWWForm userForm = new WWWForm();
                Debug.Log(string.Format("action={0}&phone={1}", action, phone));
                userForm.AddField("action", Hash.EncryptDES(action));
                userForm.AddField("phone", Hash.EncryptDES(phone));
                userForm.AddField("sign", sign);
                Log.Debug(url+" sign "+sign);
                WWW userData = new WWW(url, userForm);
                yield return userData;
                UILoadingPanel.OnInstance().OnHide();
                after(userData);
                break;
        }
    }

    //获取活动信息
    public static IEnumerator OnGetActivity(System.Action<WWW> after, string action, string screenStatic,string activitytype="1")
    {
        
        // Offline, the coroutine ends silently without touching the loading panel or calling
        // after.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            yield break;
        }
        // The sign covers only action and screenstate; activitytype, which defaults to "1", is
        // posted but is not part of the signed string.
        sign = Hash.EncryptDES(CustomMD5.GetMD5Lower(string.Format("action={0}&screenstate={1}", action, screenStatic)));
        Debug.Log(sign);
        WWWForm _form = new WWWForm();
        _form.AddField("action", Hash.EncryptDES(action));
        _form.AddField("screenstate", Hash.EncryptDES(screenStatic));
         _form.AddField("activitytype", Hash.EncryptDES(activitytype));
        _form.AddField("sign", sign);
        WWW data = new WWW(url, _form);
        yield return data;
        // On error the panel is hidden and after is skipped; on success after is called but the
        // panel is not hidden here.
        if (data.error != null)
        {
            UILoadingPanel.OnInstance().OnHide();
        }
        else
        {
            
            Debug.Log(data.text.ToString());
            after(data);
        }
    }
    
    //修改用户糖果数
    public static IEnumerator OnUpdateCandy(string action, string phone, string candyCount,string correct,string total,string isRankList,string appType) {
        // Two preconditions come before the isLanding check: a non-empty phone, and the
        // PlayerPrefs value under Constance.ISLOGIN being exactly "1".
        if (string.IsNullOrEmpty(phone) || !PlayerPrefs.GetString(Constance.ISLOGIN).Equals("1"))
            yield break;

		if (Constance.isLanding) {
			sign = Hash.EncryptDES (CustomMD5.GetMD5Lower (string.Format ("action={0}&phone={1}&candycount={2}&annsercorrectnum={3}&annsertotalnum={4}&isranklist={5}&apptype={6}", action, phone, candyCount, correct, total, isRankList, appType)));
			WWWForm _form = new WWWForm ();
            Debug.Log(string.Format("action={0}&phone={1}&candycount={2}&annsercorrectnum={3}&annsertotalnum={4}&isranklist={5}&apptype={6}", action, phone, candyCount, correct, total, isRankList, appType));
			_form.AddField ("action", Hash.EncryptDES (action));
			_form.AddField ("phone", Hash.EncryptDES (phone));
			_form.AddField ("candyCount", Hash.EncryptDES (candyCount));
			_form.AddField ("annserCorrectNum", Hash.EncryptDES (correct));
			_form.AddField ("annserTotalNum", Hash.EncryptDES (total));
			_form.AddField ("isRankList", Hash.EncryptDES (isRankList));
			_form.AddField ("appType", Hash.EncryptDES (appType));
			_form.AddField ("sign", sign);

			WWW data = new WWW (url, _form);
			yield return data;

			// Network errors are ignored; this method takes no callback, so its only visible
			// effect is the reset call on success.
			if (data.error != null) {

			} else {
				Debug.Log (data.text.ToString ());
				JsonData jd = JsonMapper.ToObject (data.text);
				// The response is parsed with LitJson, and only an "id" equal to
				// Constance.RESULT_OK calls RegisterManager.cleanCandyAndCorrectAndAnswer; any
				// other id leaves local state unchanged.
				if (jd ["id"].ToString ().Equals (Constance.RESULT_OK)) {
					RegisterManager.cleanCandyAndCorrectAndAnswer ();
				}
			}

		}else{
			Debug.Log("没有登录");
		}

 
       
    }
    //获取最新的版本
    public static IEnumerator OnGetRecentVersion(System.Action<WWW> after, string action, string appName)
    {

        // The panel is shown before the request and hidden after it whatever the outcome.
        UILoadingPanel.OnInstance().OnShow(0f);
        // Only action is signed; appname is posted outside the signed string.
        sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}", action))));
        Debug.Log(string.Format("action={0}&appname={1}", action, appName));
        WWWForm _form = new WWWForm();
        _form.AddField("action", Hash.EncryptDES(action));
        _form.AddField("appname", Hash.EncryptDES(appName));
        _form.AddField("sign", sign);
        WWW data = new WWW(url, _form);
        yield return data;

        UILoadingPanel.OnInstance().OnHide();
        // An error is only logged and after is not called, so callers hear back only on success.
        if (data.error != null)
        {
            Debug.Log(data.error);
        }
        else
        {
            Debug.Log(data.text.ToString());
            after(data);
        }
    }

    //修改账户信息
    public static IEnumerator OnModfiyAccountInfo(System.Action<WWW> after, string action,
                                                  string phone, string nickname, string email, string birthday, string sex, string headphoto)
    {
       // When not logged in, the method returns without showing the panel or calling after.
       if (Constance.isLanding)
        {
            UILoadingPanel.OnInstance().OnShow(0f);
            // The sign covers action and phone only; nickname, email, birthday, sex and headphoto
            // are posted but not signed.
            sign = Hash.EncryptDES(CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}", action, phone)));
            WWWForm _form = new WWWForm();
            _form.AddField("action", Hash.EncryptDES(action));
            _form.AddField("phone", Hash.EncryptDES(phone));
            _form.AddField("nickname", Hash.EncryptDES(nickname));
            _form.AddField("email", Hash.EncryptDES(email));
            _form.AddField("birthday", Hash.EncryptDES(birthday));
            _form.AddField("sex", Hash.EncryptDES(sex));
            _form.AddField("headphoto", Hash.EncryptDES(headphoto));
            _form.AddField("sign", sign);
            WWW data = new WWW(url, _form);
            yield return data;
            UILoadingPanel.OnInstance().OnHide();
            // after is called even when the request failed, so the callback must check data.error
            // itself.
            after(data);
        }
    }
    //修改密码
    public static IEnumerator OnModifyPassWord(System.Action<WWW> after, string action, string phone, string oldPassWord, string newPassWord) {
		if (Constance.isLanding) {
			sign = Hash.EncryptDES (CustomMD5.GetMD5Lower (string.Format ("action={0}&phone={1}&oldpwd={2}&newpwd={3}", action, phone, oldPassWord, newPassWord)));
			Debug.Log (string.Format ("action={0}&phone={1}", action, phone));
			WWWForm _form = new WWWForm ();
			_form.AddField ("action", Hash.EncryptDES (action));
			_form.AddField ("phone", Hash.EncryptDES (phone));
			_form.AddField ("oldpwd", Hash.EncryptDES (oldPassWord));
			_form.AddField ("newpwd", Hash.EncryptDES (newPassWord));
			_form.AddField ("sign", sign);
			WWW data = new WWW (url, _form);
			yield return data;
			UILoadingPanel.OnInstance().OnHide ();
			after (data);
		} else {
			// When not logged in, only the panel is hidden and after is never called.
			UILoadingPanel.OnInstance().OnHide ();
		}
    }
    //更新头像
    public static IEnumerator updatePhoto(string phone, string filename, byte[] requestBytes1) {
        Debug.Log("上传头像");
        string urlTemp = String.Empty;
		if (Constance.isLanding) {
			// The raw image bytes become Base64 text, and the body is that text's UTF-8 bytes; for
			// example, 3 image bytes give 4 Base64 characters and a 4-byte body.
			string bytes = Convert.ToBase64String (requestBytes1);
			byte[] requestBytes = Encoding.UTF8.GetBytes (bytes);

			// The sign string is built from phone and filename and has no action part, unlike the
			// other requests.
			sign = Hash.EncryptDES (CustomMD5.GetMD5Lower (string.Format ("phone={0}&filename={1}", phone, filename)));

			// phone, filename and sign travel in the query string, while the image travels as the
			// body of a WWW built from a byte array, which posts it.
			urlTemp = "https://www.selvirel.example/UploadFile.aspx?phone=" + Hash.EncryptDES (phone)
			+ "&filename=" + Hash.EncryptDES (filename) + "&sign=" + sign;
			Log.Debug(urlTemp);

			WWW www = new WWW (urlTemp, requestBytes);
			yield return www;
            Debug.Log(www.error);
			if (www.error != null) {
			} else {

				Log.Debug (www.text);
				JsonData jd = JsonMapper.ToObject (www.text);
				if (jd ["id"].ToString ().Equals (Constance.RESULT_OK)) {
					UIManager.getInstance ().showTextTips ("\u0008修改头像成功", 2f);

					// On success the original image bytes, not the Base64 text, are written under
					// PathUtil.PortaitPath, with a name from Util.GetString called on the
					// headPhoto key, which after Constance.setPhone ends in the phone number.
					File.WriteAllBytes (PathUtil.PortaitPath + Util.GetString (Constance.headPhoto, null), requestBytes1);
				}
			}
			// The panel is hidden after both success and failure; a failed upload gives no other
			// signal.
			UILoadingPanel.OnInstance ().OnHide ();
		} else {
			UILoadingPanel.OnInstance ().OnHide ();
		}
    }

    //发送反馈信息
	public static IEnumerator OnFeedback(System.Action<WWW> after, string action, string phone,string deviceInfo,string contact,string feedBackMsg)
    {
		if (Constance.isLanding) {
			// As with the profile update, only action and phone are signed; deviceinfo,
			// feedbackmsg and contact are posted unsigned.
			sign = Hash.EncryptDES (CustomMD5.GetMD5Lower (string.Format ("action={0}&phone={1}", action, phone)));
			Debug.Log (string.Format ("action={0}&phone={1}", action, phone));
			WWWForm _form = new WWWForm ();
			_form.AddField ("action", Hash.EncryptDES (action));
			_form.AddField ("phone", Hash.EncryptDES (phone));
			_form.AddField ("deviceinfo", Hash.EncryptDES (deviceInfo));
			_form.AddField ("feedbackmsg", Hash.EncryptDES (feedBackMsg));
			_form.AddField ("contact", Hash.EncryptDES (contact));

			_form.AddField ("sign", sign);
			WWW data = new WWW (url, _form);
			yield return data;
			UILoadingPanel.OnInstance().OnHide ();
			// after runs even on a failed request, so the callback must check data.error.
			after (data);
		} else {
			UILoadingPanel.OnInstance().OnHide ();
		}
    }
	//记录扫描过的Qrcode
	public static IEnumerator OnRecordQrcode(string action,string phone,string apptype,string qrcode)
	{
		// There is no network or login check and no callback; the only effects are hiding the
		// loading panel and logging.
		Log.Debug("OnRecordQrcode.....................");
		sign = Hash.EncryptDES(CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}&apptype={2}&qrcode={3}",action,phone,apptype,qrcode)));
		Debug.Log(string.Format("action={0}&phone={1}&apptype={2}&qrcode={3}",action,phone,apptype,qrcode));
		WWWForm _form=new WWWForm();
		_form.AddField("action",Hash.EncryptDES(action));
		_form.AddField("phone", Hash.EncryptDES(phone));
		_form.AddField("apptype",Hash.EncryptDES(apptype));
		_form.AddField("qrcode",Hash.EncryptDES(qrcode));
		_form.AddField("sign",sign);

		WWW data=new WWW(url,_form);
		yield return data;
		UILoadingPanel.OnInstance().OnHide();
        // The response text is logged before the error check, so it is logged on failure too.
        Debug.Log(data.text);
		if (data.error != null)
		{
            
		}
		else
		{
			// The response is parsed as JSON only in debug builds; release builds skip parsing.
			if (Debug.isDebugBuild)
			{
				Debug.Log(data.text.ToString());
				JsonData jd = JsonMapper.ToObject(data.text);
				if (jd["id"].ToString().Equals(Constance.RESULT_OK))
				{
             
				}
            
			}
        
		}
	}
	//获取所有商品
	public static IEnumerator OnGetPurchaseItem(string action, string phone,System.Action<WWW> after)
    {
        // There is no network, login or empty-phone check, the loading panel is not touched, and
        // after is always called, including on error.
        sign = Hash.EncryptDES(CustomMD5.GetMD5Lower(string.Format("action={0}&phone={1}", action, phone)));
        WWWForm _form = new WWWForm();
        _form.AddField("action", Hash.EncryptDES(action));
        _form.AddField("phone", Hash.EncryptDES(phone));
        _form.AddField("sign", sign);
        WWW data = new WWW(url, _form);
        yield return data;
        after(data);
       
    }
    //获取服务器的路径
    public static IEnumerator OnGetServerURLPath(string action, System.Action<WWW> after) {
        sign = Hash.EncryptDES((CustomMD5.GetMD5Lower(string.Format("action={0}", action))));
        WWWForm _form = new WWWForm();
        _form.AddField("action", Hash.EncryptDES(action));
        _form.AddField("sign", sign);
        WWW data = new WWW(url, _form);
        yield return data;
        // Yielding a WWW waits until it finishes, so isDone is set here and after runs on both
        // success and error.
        if (data.isDone)
        {
            after(data);
        }
    }
}
