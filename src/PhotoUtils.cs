/*
 * Renders two cameras into one image, stamps a watermark near its lower right corner, encodes it
 * as JPEG and saves it. CaptureCamera must run before SavePhoto, which writes out the
 * GameManager.bytes that CaptureCamera fills.
 */
using UnityEngine;
using System;
using System.IO;

public class PhotoUtils :MonoBehaviour{
	
	public static void CaptureCamera(Camera camera, Camera camera2,Rect rect)
	{
		RenderTexture renderTexture = new RenderTexture((int)rect.width, (int)rect.height,1);
		camera.targetTexture = renderTexture;
		camera.Render();
		camera2.targetTexture = renderTexture;
		camera2.Render();
		if (GameManager.screenShot != null) {
			UnityEngine.Object.Destroy (GameManager.screenShot);
			GameManager.screenShot = null;
		}
		// ReadPixels copies from the active RenderTexture, so it must be set before the read and
		// cleared afterwards.
		RenderTexture.active = renderTexture;
		GameManager.screenShot = new Texture2D((int)rect.width, (int)rect.height,TextureFormat.RGB24, false);
		GameManager.screenShot.ReadPixels(rect, 0, 0);
		GameManager.screenShot.Apply();
		camera.targetTexture=null;
		camera2.targetTexture=null;
		RenderTexture.active=null;
		UnityEngine.Object.Destroy (renderTexture);
		if(GameManager.bytes!=null){
			GameManager.bytes=null;
		}
		MergerImage ();
		GameManager.bytes = GameManager.screenShot.EncodeToJPG ();
	}

	/// <summary>
	/// Picks the watermark by GameManager.assetType and blends it into a block 10 pixels in from
	/// the right and bottom edges; the watermark plus that margin must fit inside the screenshot.
	/// </summary>
	public static void MergerImage(){

		Texture2D texTwo;
		if (GameManager.assetType == AssetType.PRIROTRA) {
			texTwo=Resources.Load("lannotroLogo", typeof(Texture2D)) as Texture2D;
		} else {
			texTwo=Resources.Load("shuiyin", typeof(Texture2D)) as Texture2D;
		}
		//以像素的方式获取new这个图片的所有像素
		Color[] c = GameManager.screenShot.GetPixels((GameManager.screenShot.width- 10) - texTwo.width , 10, texTwo.width, texTwo.height);
		//将第二个A图片的所有像素取出
		Color[] textureTwo = texTwo.GetPixels(0, 0, texTwo.width, texTwo.height);

		//开始循环合成                    
		for (int i = 0; i < c.Length; i++)
		{
			//如果第二个A图片的当前像素点的透明度为1,则说明此处的A图片是需要替换掉new图片的像素
			if (textureTwo[i].a == 1)
			{
				//替换new图片的透明区域像素
				c[i] = textureTwo[i];
			}
			//如果第二个A图片的当前像素的透明度部位0或者1,则说明是半透明区域,需要将第二个A图片和new图片进行合成
			else if (textureTwo[i].a != 0) 
			{
				if(textureTwo[i].a < 1)
				{
					//进行半透明合成
					c[i].a *= textureTwo[i].a ;
				}
			}       
		}
		//将最终结果写入new图片 
		GameManager.screenShot.SetPixels((GameManager.screenShot.width- 10) - texTwo.width, 10, texTwo.width, texTwo.height, c);
		//应用
		GameManager.screenShot.Apply();
	}

	public static string  SavePhoto(){
		string dir = Application.persistentDataPath + "/ScreenShots/";
		// A file name built from seconds since startup normally differs on each save. The path is
		// stored in GameManager.sharefilePath and also returned.
		string sharefileName = Time.realtimeSinceStartup.ToString() + "CCKindergarten.jpg";
		if (!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
		}
		GameManager.sharefilePath = Path.Combine(dir, sharefileName);
		File.WriteAllBytes(GameManager.sharefilePath, GameManager.bytes);
		saveImage (GameManager.sharefilePath);

		return GameManager.sharefilePath;
	}
		
	private static void saveImage(string path){
		// Passes the path to a saveImage method on the current Android activity.
		AndroidJavaClass  jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject  jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call ("saveImage",new object[]{path});
	}
}
