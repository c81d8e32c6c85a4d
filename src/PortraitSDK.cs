/*
 * Asks the Android activity for a portrait from the camera or album and takes the returned file
 * path back through portraitCallback, which passes it to UIAccountInfo on this object. loadTexture
 * loads an image file and saves a PNG copy to persistent storage.
 */
using UnityEngine;
using System.Collections;
using System.IO;
public class PortraitSDK : MonoBehaviour {
	
	public int saveImageSize = 200;
	//请求头像通知接口回调手机设备
	public void portraitCallback(string path) {
		print ("返回路径：" + path);
		if (path == null) {
			print ("portraitCallback方法返回值为空");
			return;
		}
		GetComponent<UIAccountInfo>().OnNewPortrait(path);
	}
	public const string TYPE_CAMERA = "camera";  //相机
	public const string TYPE_ALBUM = "album";   //相册
	
	public void getPortraitFromCamera(){
		getPortrait(TYPE_CAMERA);
	}
	public void getPortraitFromAlbum(){
		getPortrait(TYPE_ALBUM);
	}
	
	public void getPortrait(string type) {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      	AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
	    // The object name and method name let the native side reply to portraitCallback on this
	    // object, so renaming either one breaks the reply.
	    jo.Call("getPortrait",type,gameObject.name,"portraitCallback",saveImageSize);
	}

    public IEnumerator loadTexture(string path) {
		WWW www = new WWW("file://" + path);
		yield return www;
		Texture2D texture = www.texture;
		if (texture == null) {
			print("加载贴图失败：" + path);
		} else {
			print("加载贴图成功：" + "ImageSize:" + "Width:"
					+ texture.width + "---Height:" + texture.height);
			// The file name depends only on Constance.TELEPHONE, so each successful load
			// overwrites the earlier copy.
			File.WriteAllBytes(Application.persistentDataPath + "/" + Constance.TELEPHONE + ".png", texture.EncodeToPNG());
		}
	}
}
