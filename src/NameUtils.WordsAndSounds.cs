/*
 * Positions and scales the 3D models shown for letters, numbers and scenes, turns a path's last
 * segment into a display name and key, and plays the matching spoken clips. Every method is static
 * and works only on the GameObject or AudioSource it is given. The sound methods look clips up by
 * key in MagicFruitsEnglishGameLogic._DictSounds and play nothing for a missing key. Layout values
 * come from a switch on a name (the parent's, the first child's or the object's own), and a name
 * with no case falls back to a default. playNameSound runs playSound as a coroutine on the
 * behaviour passed in, so that behaviour must stay active until both clips finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class NameUtils:MonoBehaviour{
	
		//重置 3D 模型的初始化位置
	public static void  resetWordsOutModelTransform(GameObject g){

			
		// The layout is chosen by the parent's name, so g must have a parent. Position and
		// rotation start at zero and each case overrides only what it names: parent "x" gives
		// position (0,-0.12,0) and rotation (0,-68,0), while "a" or any unlisted name leaves both
		// at zero.
		Debug.Log(" word out model =xtttttt="+g.name);
		Vector3 localPosition = Vector3.zero;
		Vector3 localEulerAngles = Vector3.zero;
		// Scale is relative, not absolute: each call multiplies the current scale by 0.01, so a
		// model at scale 2 ends at 0.02 and a second call would leave it at 0.0002.
		Vector3 localScale = g.transform.localScale * 0.01f;
		switch (g.transform.parent.name) {

		case "b":

			localEulerAngles = Vector3.up * 180;

			break;
		case "c":

			localEulerAngles = Vector3.up * (-160);

			break;
		case "d":
			localEulerAngles = Vector3.up * (-140);
			break;
		case "f":
			localEulerAngles = Vector3.up * (140);
			break;
		case "g":
			localPosition =Vector3.up * (-0.27f);
			break;
		case "h":
			localPosition = Vector3.up * (-0.15f);

			break;
		case "l":
			localEulerAngles =Vector3.up * (-90);
			break;
		case "m":
			localEulerAngles = Vector3.up * (-60);

			break;
		case "r":
			localPosition = Vector3.up * (-0.13f);

			break;
		case "x":
			localPosition =Vector3.up * (-0.12f);
			localEulerAngles = Vector3.up*(-68);
			break;
		case "u":

			localPosition = Vector3.up * (-0.15f);
			break;
		case "v":

			localEulerAngles = Vector3.up * (-130);

			break;
		case "z":
			localEulerAngles =Vector3.up * 90;
			break;
		default:

			break;
		}
		// All three values are assigned, so any position or rotation the model had before this
		// call is replaced, not combined.
		g.transform.localPosition = localPosition;
		g.transform.localScale = localScale;
		g.transform.localEulerAngles = localEulerAngles;

	}


	/// <summary>
	/// Plays one clip chosen from type and the flag. For "Abc" the flag picks the "C_" or "Cn_"
	/// prefix; for any other type it picks "E_" or "C_". For example, type "Number", flag false and
	/// name "one" look up "C_one".
	/// </summary>
	public static void PlaySingelSounds(AudioSource audio,bool isAbcOrNumber,string type,string name){

					//触发时候的音效
		string sounds;
		if ("Abc".Equals (type)) {
					
			sounds = isAbcOrNumber ? "C_" + name : "Cn_" + name;

		} else {
						
			sounds = isAbcOrNumber ? "E_" + name : "C_" + name;

		}
		AudioClip clip=null;
		// A missing key leaves clip null and the method returns without touching the AudioSource,
		// so a failed lookup is silent.
		if(MagicFruitsEnglishGameLogic._DictSounds.ContainsKey(sounds)){
			clip=MagicFruitsEnglishGameLogic._DictSounds [sounds];
		}
		if (clip!=null) {
			audio.clip = clip;
			// Stopping first ends whatever Play had started on this source, so the new clip is not
			// heard on top of it.
			if (audio.isPlaying) {
				audio.Stop();
			}

			audio.PlayOneShot (clip);

		}

	}


		//播放声音
	public static float playNameSound(MonoBehaviour behaviour,AudioSource audio,string name,string type){
		// Returns how long the pair of clips takes and starts playback without waiting for it.
		// "C_"+name is always looked up, but "E_"+name only when type is not "Number", so numbers
		// get at most one clip.
		float duration = 0;
		string allpName = string.Empty;
		AudioClip clipOne = null;
		AudioClip clipTwo = null;
		allpName = "C_" + name;
		if(MagicFruitsEnglishGameLogic._DictSounds.ContainsKey(allpName)){
			clipOne=MagicFruitsEnglishGameLogic._DictSounds [allpName];
		}
		if(!type.Equals("Number")) {
			allpName = "E_" + name;
			if(MagicFruitsEnglishGameLogic._DictSounds.ContainsKey(allpName)){
				clipTwo=MagicFruitsEnglishGameLogic._DictSounds [allpName];
			}
		}
		// The total counts both clips plus a 0.5 s pause only when the "E_" clip exists: "C_" at
		// 1.2 s and "E_" at 0.8 s give 1.2 + 0.5 + 0.8 = 2.5. Without an "E_" clip it is just the
		// "C_" length, or 0 if neither clip exists.
		if(clipTwo!=null){
			duration=(clipOne!=null ? clipOne.length : 0) + 0.5f;
		}else{
			duration=0;
		}
		if(clipTwo!=null){
			duration+=clipTwo.length;
		}else   
			duration=(clipOne!=null) ? clipOne.length : 0;
		// The "E_" clip is passed as playSound's first clip and the "C_" clip as its second, so
		// "E_" is heard first. In the 2.5 s example it plays for 0.8 s, the wait adds 0.5 s, then
		// the 1.2 s clip runs, which matches the returned duration.
		behaviour.StartCoroutine(playSound(audio, clipTwo, clipOne));
		return duration;
	}

	/// <summary>
	/// Plays up to two clips in turn on one source by swapping audio.clip. A null first clip skips
	/// the wait, so the second starts at once; a null second clip ends the coroutine after the
	/// wait.
	/// </summary>
	public static IEnumerator playSound (AudioSource audio, AudioClip clipOne, AudioClip clipTwo)
	{
		if (clipOne != null) {
			audio.clip = clipOne;
			audio.Play ();
			// The extra 0.5 s after the first clip leaves a short gap before the second, and it is
			// the same 0.5 s that playNameSound adds to its duration.
			yield return new WaitForSeconds (clipOne.length + 0.5f);
		}

		if (clipTwo != null) {
			audio.clip = clipTwo;
			audio.Play ();
		}
	}

		//重置目标物体的初始化位置
		public static void  resetWordsTargetTransform (GameObject g){
			// The layout key is the name of g's first child, so g needs at least one child or
			// GetChild(0) throws. The height defaults to 0.6 up, and only b (0.66), g (0.9), h, u
			// and x (0.8) and r (0.75) differ; every other letter repeats 0.6.
			string folder = g.transform.GetChild (0).name;
			Vector3 position = Vector3.up * 0.6f;
		
			// Scale depends on the device (0.15 on iPad, 0.18 elsewhere), and its Y component is
			// then zeroed. On iPad the target ends at (0.15, 0, 0.15), flat along its local Y
			// axis.
			Vector3 scale =DeviceUtil.isIpad()? Vector3.one * 0.15f: Vector3.one*0.18f;
			Vector3 scale1 = new Vector3 (scale.x, 0, scale.z);
			
			switch (folder){
			case "a":

				
				break;
			case "b":
				
				position = Vector3.up * 0.66f;			

				break;
			case "c":

				position = Vector3.up * 0.6f;

				break;
			case "d":
				position = Vector3.up * 0.6f;
				break;
			case "e":


				position = Vector3.up * 0.6f;

				break;
			case "f":


				position = Vector3.up * 0.6f;

				break;

			case "g":

				position = Vector3.up * 0.9f;

				break;
			case "h":
								
				position = Vector3.up * 0.8f;
				break;
			case "i":

			
				position = Vector3.up * 0.6f;

				break;
			case "j":

				position = Vector3.up * 0.6f;

				break;
			case "k":

				position = Vector3.up * 0.6f;

				break;
			case "l":

				position = Vector3.up * 0.6f;

				break;
			case "m":

				position = Vector3.up * 0.6f;

				break;
			case "n":

				position = Vector3.up * 0.6f;

				break;
			case "o":

				position = Vector3.up * 0.6f;

				break;
			case "p":

				position = Vector3.up * 0.6f;

				break;
			case "q":

				position = Vector3.up * 0.6f;

				break;
			case "r":
			
				position = Vector3.up * 0.75f;

				break;
			case "s":

				position = Vector3.up * 0.6f;

				break;
			case "t":

				position = Vector3.up * 0.6f;

				break;
			case "u":
	
				position = Vector3.up * 0.8f;

				break;
			case "v":

				position = Vector3.up * 0.6f;

				break;
			case "w":

				position = Vector3.up * 0.6f;

				break;
			case "x":

				
				position = Vector3.up * 0.8f;

				break;
			case "y":

				position = Vector3.up * 0.6f;

				break;
			case "z":

				position = Vector3.up * 0.6f;


				break;
			default:

				break;
			}
			g.transform.localPosition = position;
			g.transform.localScale = scale1;
		}
		//重置目标3D模型
		public static void resetNumberTargetTransfrom(GameObject g){

		
			// Unlike the letter targets, number targets get one fixed offset of 1.08 to the local
			// left and a uniform scale with no axis zeroed: 0.12 on iPad, 0.16 elsewhere.
			Vector3 position = Vector3.left * 1.08f;

			
			Vector3 scale =DeviceUtil.isIpad()? Vector3.one * 0.12f: Vector3.one*0.16f;

			g.transform.localPosition = position;

			g.transform.localScale = scale;


		}
		

		//获取路径名称
	public static string getFruitsNames(string nameString){
		string keys = "";
		string subname = "";
		
		// Only the text after the first "/" is matched. With no "/", IndexOf returns -1 and the
		// whole string is used, so "fruits/one" and "one" both select "one", while "a/b/c" becomes
		// "b/c" and matches nothing.
		string name = nameString.Substring (nameString.IndexOf ("/") + 1).ToString ();
		// Each case sets a key and a display name. Letters a to z leave the display name empty,
		// and a name with no case keeps both strings empty.
		switch (name) {
		case "cc":
			keys = "CC";
			subname = "萌橙";
			break;
		case "zero":
			keys = "zero";
			subname = "0";
			break;
		case "one":
			keys = "One";
			subname ="1";
			break;
		case "two":
			keys ="Two";
			subname = "2";
			break;
		case "three":
			keys = "Three";
			subname = "3";
			break;
		case "four":
			keys ="Four";
			subname = "4";
			break;
		case "five":
			keys = "Five";
			subname ="5";
			break;
		case "six":
			keys = "Six";
			subname = "6";
			break;
		case "seven":
			keys ="Seven";
			subname = "7";
			break;
		case "eight":
			keys = "Eight";
			subname = "8";
			break;
		case "nine":
			keys = "Nine";
			subname ="9";
			break;
		case "ten":
			keys = "Ten";
			subname = "10";
			break;
		case "baicai":
			keys = "Cabbage";
			subname ="白菜";
			break;
		case "boluo":
			keys = "Pineapple";
			subname = "菠萝";
			break;
		case "caomei":
			keys ="Strawberry";
			subname = "草莓";
			break;
		case "chengzi":
			keys = "Orange";
			subname = "橙子";
			break;
		case "hamigua":
			keys = "Hami melon";
			subname = "哈密瓜";
			break;
		case "huanggua":
			keys = "Cucumber";
			subname = "黄瓜";
			break;
		case "huluobo":
			keys = "Carrot";
			subname = "胡萝卜";
			break;
		case "huolongguo":
			keys = "Pitaya";
			subname = "火龙果";
			break;
		case "kugua":
			keys = "Balsam pear";
			subname = "苦瓜";
			break;
		case "lajiao":
			keys = "Chili";
			subname = "辣椒";
			break;
		case "lianou":
			keys = "Lotus root";
			subname="莲藕";
			break;
		case "liulian":
			keys = "Durian";
			subname = "榴莲";
			break;
		case "lizhi":
			keys = "Leechee";
			subname = "荔枝";
			break;
		case "tudou":
			keys ="Potato";
			subname = "土豆";
			break;
		case "mangguo":
			keys = "Mango";
			subname = "芒果";
			break;
		case "mihoutao":
			keys = "Kiwi";
			subname = "猕猴桃";
			break;
		case "nangua":
			keys = "Pumpkin";
			subname = "南瓜";
			break;
		case "ningmeng":
			keys = "Lemon";
			subname = "柠檬";
			break;
		case "pingguo":
			keys = "Apple";
			subname = "苹果";
			break;
		case "putao":
			keys = "Grape";
			subname = "葡萄";
			break;
		case "qiezi":
			keys ="Eggplant";
			subname = "茄子";
			break;
		case "wandou":
			keys = "Pea";
			subname = "豌豆";
			break;
		case "xiangjiao":
			keys = "Banana";
			subname = "香蕉";
			break;
		case "xigua":
			keys = "Watermelon";
			subname = "西瓜";
			break;
		case "xihongshi":
			keys = "Tomato";
			subname = "西红柿";
			break;
		case "yangcong":
			keys ="Onion";
			subname = "洋葱";
			break;
		case "yangtao":
			keys = "Starfruit";
			subname = "杨桃";
			break;
		case "yezi":
			keys = "Coconut";
			subname = "椰子";
			break;
		case "yumi":
			keys = "Corn";
			subname = "玉米";
			break;
		case "zhao":
			keys ="Jujube";
			subname = "枣";
			break;
		case "youtao":
			keys = "Nectarine";
			subname = "油桃";
			break;
		case "muli":
			keys = "Quince";
			subname = "木梨";
			break;
		case "chouju":
			keys = "Ugli fruit";
			subname = "丑橘";
			break;
		case "shanyao":
			keys = "Yam";
			subname = "山药";
			break;
		case "xihulu":
			keys = "Zucchini";
			subname = "西葫芦";
			break;
		case "luobo":
			keys = "Radish";
			subname = "萝卜";
			break;
		case "mogu":
			keys ="Mushroom";
			subname = "蘑菇";
			break;
		case "yuanshengcai":
			keys = "Iceberg Lettuce";
			subname = "原生菜";
			break;
		case "shengjiang":
			keys = "Ginger";
			subname = "生姜";
			break;
		case "zhusun":
			keys = "Bamboo shoot";
			subname = "竹笋";
			break;
		case "a":
			keys ="A";
			subname = "";
			break;
		case "b":
			keys = "B";
			subname = "";
			break;
		case "c":
			keys = "C";
			subname ="";
			break;
		case "d":
			keys = "D";
			subname = "";
			break;
		case "e":
			keys = "E";
			subname = "";
			break;
		case "f":
			keys = "F";
			subname = "";
			break;
		case "g":
			keys = "G";
			subname = "";
			break;
		case "h":
			keys = "H";
			subname = "";
			break;
		case "i":
			keys = "I";
			subname = "";
			break;
		case "j":
			keys = "J";
			subname = "";
			break;
		case "k":
			keys = "K";
			subname = "";
			break;
		case "l":
			keys = "L";
			subname = "";
			break;
		case "m":
			keys = "M";
			subname = "";
			break;
		case "n":
			keys = "N";
			subname = "";
			break;
		case "o":
			keys = "O";
			subname = "";
			break;
		case "p":
			keys = "P";
			subname = "";
			break;
		case "q":
			keys = "Q";
			subname = "";
			break;
		case "r":
			keys = "R";
			subname = "";
			break;
		case "s":
			keys = "S";
			subname = "";
			break;
		case "t":
			keys = "T";
			subname = "";
			break;
		case "u":
			keys = "U";
			subname ="";
			break;
		case "v":
			keys = "V";
			subname = "";
			break;
		case "w":
			keys = "W";
			subname = "";
			break;
		case "x":
			keys ="X";
			subname = "";
			break;
		case "y":
			keys = "Y";
			subname = "";
			break;
		case "z":
			keys = "Z";
			subname = "";
			break;
		}
		// The result is always display name, "/", key: "fruits/one" gives "1/One", "x/b" gives
		// "/B", and an unknown name gives just "/". Splitting on "/" recovers both parts.
		return subname+"/"+keys;

	}

		//重置
	public static void resetFrontCameraTargetTransform(string type,GameObject go){
			// Turns go about its local Y axis relative to its current rotation: by 180 degrees,
			// except -90 for Scene objects named Scene_thank_you, Scene_lets_go and Scene_sorry.
			Vector3 rotation = go.transform.localRotation.eulerAngles;
			if ("Scene".Equals(type)) {
				switch (go.name) {
				case "Scene_how_are_you":
					go.transform.localRotation = Quaternion.Euler (rotation + new Vector3 (0, 180, 0));
					break;

				case "Scene_thank_you":
					go.transform.localRotation = Quaternion.Euler (rotation + new Vector3 (0, -90, 0));
				
					break;
				case "Scene_lets_go":
					go.transform.localRotation = Quaternion.Euler (rotation + new Vector3 (0, -90, 0));

					break;
				case "Scene_sorry":
					go.transform.localRotation = Quaternion.Euler (rotation + new Vector3 (0, -90, 0));

					break;
				default:
					go.transform.localRotation = Quaternion.Euler (rotation + new Vector3 (0, 180, 0));
					break;
				}
			} else {
				go.transform.localRotation = Quaternion.Euler (rotation + new Vector3 (0, 180, 0));
			}

			// The preset name comes from type. Every "Abc" object shares the preset under "b",
			// "Fruit" and "Vegetable" get no preset, and any other type uses go's own name.
			if ("Abc".Equals (type)) {
				setFrontCameraFoundTransform (go, "b");
			} else if (!"Fruit".Equals (type) && !"Vegetable".Equals (type)) {
				setFrontCameraFoundTransform (go, go.name);
			}
		}
	
		//重置前置摄像头识别之后的位置和缩放比例
		private static void setFrontCameraFoundTransform(GameObject go,string transformName){
			// Sets go's local position, rotation and scale to a fixed preset looked up by
			// transformName. All three start at zero, so a name with no case, such as an unlisted
			// Scene name, leaves go at its parent's origin with zero scale.
			Vector3 position=Vector3.zero;
			Vector3 rotation=Vector3.zero;
			Vector3 scale=Vector3.zero;
			// A null go returns before any transform is written.
			if(go==null){
				return;
			}
			switch(transformName){
			case "Scene_ok":
				position=new Vector3(0,0,-0.03999999f);
				rotation=new Vector3(335.0002f,9.198018e-05f,3.732809e-05f);
				scale=new Vector3(1,1,1);
				break;
			case "Scene_stop":
				position=new Vector3(0,0.15f,0.01000001f);
				rotation=new Vector3(335.0001f,9.196605e-05f,355);
				scale=new Vector3(1,1,1);
				break;
			case "Scene_yes":
				position=new Vector3(-0.09999999f,0,-0.09999998f);
				rotation=new Vector3(335.0001f,3.733868e-05f,0);
				scale=new Vector3(0.73f,0.73f,0.73f);
				break;
			case "Scene_no":
				position=new Vector3(0,0,-0.09999998f);
				rotation=new Vector3(335.0001f,3.733868e-05f,0);
				scale=new Vector3(0.73f,0.73f,0.73f);
				break;
			case "Scene_very_good":
				position=new Vector3(-0.13f,0,0);
				rotation=new Vector3(340.0001f,3.733869e-05f,-4.332381e-13f);
				scale=new Vector3(0.61f,0.61f,0.61f);
				break;
			case "Scene_so_bad":
				position=new Vector3(0.06999999f,0,0.05f);
				rotation=new Vector3(10.00004f,115,335.0001f);
				scale=new Vector3(0.61f,0.61f,0.61f);
				break;
			case "Scene_how_are_you":
				position=new Vector3(0,0,-0.05f);
				rotation=new Vector3(20.00006f,130.0001f,340.0001f);
				scale=new Vector3(0.9f,0.9f,0.9f);
				break;
			case "Scene_hi":
				position=new Vector3(0,0,-0.05f);
				rotation=new Vector3(340.0001f,35.00006f,345.0001f);
				scale=new Vector3(0.73f,0.73f,0.73f);
				break;
			case "Scene_bye":
				position=new Vector3(0,0,-0.09999999f);
				rotation=new Vector3(340.0001f,35.00006f,350.0001f);
				scale=new Vector3(0.73f,0.73f,0.73f);
				break;
			case "Scene_nice_to_meet_you":
				position=new Vector3(0,0,-0.05f);
				rotation=new Vector3(330.0001f,10.00001f,355.0001f);
				scale=new Vector3(0.78f,0.78f,0.78f);
				break;
			case "Scene_good_night":
				position=new Vector3(0,0,0);
				rotation=new Vector3(0.0003436439f,290.0003f,15.00034f);
				scale=new Vector3(0.85f,0.85f,0.85f);
				break;
			case "Scene_good_morning":
				position=new Vector3(0,0,0.15f);
				rotation=new Vector3(340.0001f,320f,15.00006f);
				scale=new Vector3(0.73f,0.73f,0.73f);
				break;
			case "Scene_sorry":
				position=new Vector3(0,0,-0.05f);
				rotation=new Vector3(345.0001f,300.0002f,20.00001f);
				scale=new Vector3(0.78f,0.78f,0.78f);
				break;
			case "Scene_thank_you":
				position=new Vector3(0,0,-0.09999999f);
				rotation=new Vector3(335.0001f,315.0002f,20.00002f);
				scale=new Vector3(0.83f,0.83f,0.83f);
				break;
			case "Scene_lets_go":
				position=new Vector3(0,0,-0.05f);
				rotation=new Vector3(335.0001f,325.0002f,15.00002f);
				scale=new Vector3(0.78f,0.78f,0.78f);
				break;
			case "nine":
				position=new Vector3(-0.05f,-0.14f,0);
				rotation=new Vector3(25.00014f,180.0007f,5.000093f);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "ten":
				position=new Vector3(-0.05f,-0.14f,0.05f);
				rotation=new Vector3(25.00002f,180.0002f,0);
				scale=new Vector3(1.05f,1.05f,1.05f);
				break;
			case "five":
				position=new Vector3(0,-0.24f,0.05f);
				rotation=new Vector3(30.00001f,180.0001f,0);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "six":
				position=new Vector3(-0.05f,-0.24f,0);
				rotation=new Vector3(25.00001f,180.0002f,0);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "eight":
				position=new Vector3(0,-0.24f,0);
				rotation=new Vector3(30.00001f,180.0001f,0);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "seven":
				position=new Vector3(-0.09999999f,-0.24f,0);
				rotation=new Vector3(30.00003f,180.0002f,1.128219e-11f);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "four":
				position=new Vector3(0,-0.24f,0);
				rotation=new Vector3(30.00001f,180.0001f,0);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "three":
				position=new Vector3(0,-0.24f,0);
				rotation=new Vector3(25.00002f,180.0002f,0);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "two":
				position=new Vector3(0,-0.24f,0);
				rotation=new Vector3(25.00003f,180.0002f,1.078074e-11f);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "one":
				position=new Vector3(-0.05f,-0.24f,0);
				rotation=new Vector3(35.00003f,180.0002f,1.192778e-11f);
				scale=new Vector3(1.15f,1.15f,1.15f);
				break;
			case "zero":
				position=new Vector3(0,-0.24f,0.05f);
				rotation=new Vector3(30.00001f,180.0001f,-3.76073e-12f);
				scale=new Vector3(1.2f,1.2f,1.2f);
				break;
			case "b":
				position=new Vector3(0,0,0.05f);
				rotation=new Vector3(25.00001f,180.0002f,-3.593579e-12f);
				scale=new Vector3(1.05f,1.05f,1.05f);
				break;
			case "Scene_song":
				position=new Vector3(0,0,0.15f);
				rotation=new Vector3(325.0001f,0,0);
				scale=new Vector3(0.9000001f,0.9000001f,0.9000001f);
				break;
			case "Scene_song1":
				position=new Vector3(0,0,0.15f);
				rotation=new Vector3(325.0001f,0,0);
				scale=new Vector3(0.9000001f,0.9000001f,0.9000001f);
				break;
			case "Scene_song2":
				position=new Vector3(0,0,0.15f);
				rotation=new Vector3(325.0001f,0,0);
				scale=new Vector3(0.9000001f,0.9000001f,0.9000001f);
				break;
			}
			// The three values replace, rather than add to, whatever the object had, so a preset's
			// rotation overrides the turn applied by resetFrontCameraTargetTransform.
			go.transform.localPosition=position;
			go.transform.localEulerAngles=rotation;
			go.transform.localScale=scale;
		}

		

}
