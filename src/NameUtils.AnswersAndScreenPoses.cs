/*
 * Static lookup tables keyed by object name strings, used to show dinosaurs and other items: quiz
 * question text, the screen pose a model takes when shown alone, its scale in the "Dinosaur"
 * category scene, scene-scale factors, tree offset and scale, membership in a free-object list,
 * and a plain name comparison. Each method is a string switch or scan with a default for unknown
 * names, and the string matches are exact and case-sensitive. ResetDelayTransfrom writes the
 * resulting scale and x/y position into GameManager static fields for other code to read.
 * ResetAnimalTransfrom acts only when GameManager.s_AnimalCategroy is "Dinosaur".
 */
using System;
using UnityEngine;

public partial class NameUtils : MonoBehaviour
{
	/// <summary>
	/// Returns the quiz question for an item key, or an empty string for a key with no case. Keys
	/// such as "fenlelix_jianlong", "blue_lajiao" or "brown_xigua" are separate cases from any plain
	/// name, so the exact key string must be passed.
	/// </summary>
	public static string OnGetFenleLixAnswer(string animalName)
	{
		// Starts empty so that a key with no case, including null (a null string matches none of
		// these constant cases), returns string.Empty and not null.
		string text = string.Empty;
		switch (animalName)
		{
		case "rou":
			text = "哪一种食物是老虎爱吃的？";
			break;
		case "zhu":
			text = "哪一种动物跑的最慢？";
			break;
		case "fenlelix_jianlong":
			text = "哪一种动物已经灭绝？";
			break;
		case "xiniu":
			text = "哪一种动物最重？";
			break;
		case "changjinglu":
			text = "哪一种动物最高？";
			break;
		case "baozi":
			text = "哪一种动物会爬树？";
			break;
		case "niu":
			text = "哪一种动物会耕田？";
			break;
		case "meihualu":
			text = "哪一种动物的角是分叉的？";
			break;
		case "yang":
			text = "哪一种动物是吃素的？";
			break;
		case "daxiang":
			text = "哪一种动物体积最大？";
			break;
		case "haigui":
			text = "哪一种动物寿命最长？";
			break;
		case "haima":
			text = "哪一种动物是雄性生宝宝？";
			break;
		case "fufen":
			text = "哪一种海洋动物可以跃出海面？";
			break;
		case "haixiang":
			text = "哪一种海洋动物体积最大？";
			break;
		case "zhangyu":
			text = "哪一种海洋动物喷墨汁？";
			break;
		case "xiaochouyu":
			text = "哪一个鱼更喜欢和海葵生活在一起？";
			break;
		case "dabaisha":
			text = "哪一种鱼是大白鲨？";
			break;
		case "haitun":
			text = "哪一种海洋动物对人最友好？";
			break;
		case "shiziyu":
			text = "哪一个种海洋动物有毒？";
			break;
		case "jianyu":
			text = "哪一种海洋动物游泳最快？";
			break;
		case "fanqie":
			text = "番茄酱是哪一个水果做的？";
			break;
		case "blue_lajiao":
			text = "哪一个颜色的辣椒是错的？";
			break;
		case "yumi":
			text = "爆米花是用哪个做的？";
			break;
		case "huluobo":
			text = "哪种蔬果的胡萝卜素含量最高？";
			break;
		case "brown_xigua":
			text = "哪一个颜色的西瓜是错的？";
			break;
		case "putao":
			text = "红酒是用哪一种水果做的？";
			break;
		case "pingguo":
			text = "牛顿是被哪一种水果砸中产生灵感的？";
			break;
		case "chengzi":
			text = "哪一个水果是橙子？";
			break;
		case "yellow_caomei":
			text = "哪一个颜色的草莓是错的？";
			break;
		case "yangtao":
			text = "哪一种水果切开像星星？";
			break;
		case "feiji":
			text = "哪一种交通工具载人更多？";
			break;
		case "zhishengfeiji":
			text = "哪一种交通工具能垂直起飞的？";
			break;
		case "motuoche":
			text = "哪一种交通工具速度更快？";
			break;
		case "zixingche":
			text = "哪一种车是人力车？";
			break;
		case "xiaofangche":
			text = "哪一种车是救火的？";
			break;
		case "huoche":
			text = "哪一种车是装货的？";
			break;
		case "yueyeche":
			text = "哪一种车适合穿过泥泞的坑洼路？";
			break;
		case "jiaobanche":
			text = "哪一个是搅拌车？";
			break;
		case "fanchuan":
			text = "哪一种船是靠风力行驶的？";
			break;
		case "kuaiting":
			text = "哪一种船最快？";
			break;
		}
		return text;
	}

	/// <summary>
	/// Resets a model to its screen pose: turns its mesh renderers back on, zeroes the root
	/// rotation, then sets position, child rotation and uniform scale from its base name, and
	/// records the final scale and position in GameManager.
	/// </summary>
	public static void ResetDelayTransfrom(GameObject animal)
	{
		// GetComponentsInChildren includes the object itself but, by Unity's default, skips
		// inactive children, so renderers under inactive children stay as they are.
		SkinnedMeshRenderer[] componentsInChildren = animal.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].enabled = true;
		}
		// Only the root rotation is zeroed; the model's facing is set further down on the
		// Animator's object, which may be a child.
		animal.transform.localEulerAngles = Vector3.zero;
		MeshRenderer[] componentsInChildren2 = animal.GetComponentsInChildren<MeshRenderer>();
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			componentsInChildren2[j].enabled = true;
		}
		string name = string.Empty;
		// A name ending in ")" is taken to carry a 7-character suffix such as Unity's "(Clone)":
		// "cc(Clone)" is 9 characters, and 9 - 7 keeps "cc". Any other name ending in ")" also
		// loses 7 characters, and one shorter than 7 makes Substring throw.
		if (animal.name.EndsWith(")"))
		{
			name = animal.name.Substring(0, animal.name.Length - 7);
		}
		else
		{
			name = animal.name;
		}
		string text = name;
		// An unmatched name keeps its current position and scale, but the GameManager fields below
		// are still overwritten from those values.
		switch (text)
		{
		case "liandao":
			animal.transform.localPosition = new Vector3(-20f, -200f, 1400f);
			// The yaw goes on the Animator's object, found by GetComponentInChildren (root first,
			// then children); an object with no Animator makes this line throw. Every case uses
			// 135 degrees except "cc", which faces 180.
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "cc":
			animal.transform.localPosition = new Vector3(0f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			animal.transform.localScale = new Vector3(400f, 400f, 400f);
			break;
		case "qinlong":
			animal.transform.localPosition = new Vector3(0f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "sanjiaolong":
			animal.transform.localPosition = new Vector3(0f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(300f, 300f, 300f);
			break;
		case "meihelong":
			animal.transform.localPosition = new Vector3(0f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(900f, 900f, 900f);
			break;
		case "xunmenglong":
			animal.transform.localPosition = new Vector3(0f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(460f, 460f, 460f);
			break;
		case "yuanding":
			animal.transform.localPosition = new Vector3(-56f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(150f, 150f, 150f);
			break;
		case "zhilong":
			animal.transform.localPosition = new Vector3(-50f, -90f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(400f, 400f, 400f);
			break;
		case "jianlong":
			animal.transform.localPosition = new Vector3(-40f, -90f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "jil":
			animal.transform.localPosition = new Vector3(-80f, -145f, 1200f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(300f, 300f, 300f);
			break;
		case "yuanjiao":
			animal.transform.localPosition = new Vector3(-70f, -145f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(500f, 500f, 500f);
			break;
		case "yilong":
			animal.transform.localPosition = new Vector3(-80f, -180f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(250f, 250f, 250f);
			break;
		case "shie":
			animal.transform.localPosition = new Vector3(0f, -145f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "bawang":
			animal.transform.localPosition = new Vector3(-40f, -145f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "yingwuzui":
			animal.transform.localPosition = new Vector3(0f, -145f, 950f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(400f, 400f, 400f);
			break;
		case "fuzhi":
			animal.transform.localPosition = new Vector3(0f, -180f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "lengchi":
			animal.transform.localPosition = new Vector3(0f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(600f, 600f, 600f);
			break;
		case "jialong":
			animal.transform.localPosition = new Vector3(-20f, -145f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "jiasidun":
			animal.transform.localPosition = new Vector3(0f, -100f, 1140f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(300f, 300f, 300f);
			break;
		case "shangchi":
			animal.transform.localPosition = new Vector3(-20f, -145f, 1200f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(500f, 500f, 500f);
			break;
		case "jilong":
			animal.transform.localPosition = new Vector3(-90f, -145f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "zhonglong":
			animal.transform.localPosition = new Vector3(-100f, -200f, 1280f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "jiaobi":
			animal.transform.localPosition = new Vector3(-25f, -145f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(300f, 300f, 300f);
			break;
		case "aidemengdun":
			animal.transform.localPosition = new Vector3(-80f, -145f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(200f, 200f, 200f);
			break;
		case "qianshou":
			animal.transform.localPosition = new Vector3(0f, -164f, 1100f);
			animal.transform.GetComponentInChildren<Animator>().gameObject.transform.localEulerAngles = new Vector3(0f, 135f, 0f);
			animal.transform.localScale = new Vector3(500f, 500f, 500f);
			break;
		}
		// Only the x component of scale is stored, which is enough because every case sets all
		// three axes to the same value.
		GameManager.Animal_Screen_defaultScale = animal.transform.localScale.x;
		// The z depth (1400, 1280, 1100 and so on) is not recorded; only x and y are kept.
		GameManager.Animal_Screen_default_x = animal.transform.localPosition.x;
		GameManager.Animal_Screen_default_y = animal.transform.localPosition.y;
	}

	/// <summary>
	/// Places a model for the category scene: at plusPos, turned by plus degrees from -180, with a
	/// per-name uniform scale. Any category other than "Dinosaur" leaves the object untouched.
	/// </summary>
	public static void ResetAnimalTransfrom(GameObject animal, int plus, Vector3 plusPos)
	{
		switch (GameManager.s_AnimalCategroy)
		{
		case "Dinosaur":
			animal.transform.localPosition = plusPos;
			// The yaw is -180 plus the offset: plus = 30 gives -150 degrees, plus = 0 gives -180.
			animal.transform.localEulerAngles = new Vector3(0f, (float)(-180 + plus), 0f);
			// Unlike ResetDelayTransfrom, this matches animal.name as it is, with no suffix
			// stripping, so a name such as "cc(Clone)" matches no case and keeps its current
			// scale, though position and yaw are still applied.
			switch (animal.name)
			{
			case "liandao":
				animal.transform.localScale = Vector3.one * 130f;
				break;
			case "cc":
				animal.transform.localScale = Vector3.one * 300f;
				// "cc" replaces the yaw set above with a fixed 180, so the plus offset has no
				// effect on it.
				animal.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
				break;
			case "qinlong":
				animal.transform.localScale = Vector3.one * 150f;
				break;
			case "sanjiaolong":
				animal.transform.localScale = Vector3.one * 150f;
				break;
			case "meihelong":
				animal.transform.localScale = Vector3.one * 360f;
				break;
			case "xunmenglong":
				animal.transform.localScale = Vector3.one * 300f;
				break;
			case "yuanding":
				animal.transform.localScale = Vector3.one * 100f;
				break;
			case "zhilong":
				animal.transform.localScale = Vector3.one * 300f;
				break;
			case "jianlong":
				animal.transform.localScale = Vector3.one * 150f;
				break;
			case "jil":
				animal.transform.localScale = Vector3.one * 180f;
				break;
			case "yuanjiao":
				animal.transform.localScale = Vector3.one * 300f;
				break;
			case "yilong":
				animal.transform.localScale = Vector3.one * 180f;
				break;
			case "shie":
				animal.transform.localScale = Vector3.one * 180f;
				break;
			case "bawang":
				animal.transform.localScale = Vector3.one * 150f;
				break;
			case "yingwuzui":
				animal.transform.localScale = Vector3.one * 360f;
				break;
			case "fuzhi":
				animal.transform.localScale = Vector3.one * 150f;
				break;
			case "lengchi":
				// Same result as Vector3.one * 400f, a uniform scale of 400.
				animal.transform.localScale = new Vector3(400f, 400f, 400f);
				break;
			case "jialong":
				animal.transform.localScale = Vector3.one * 130f;
				break;
			case "jiasidun":
				animal.transform.localScale = Vector3.one * 250f;
				break;
			case "shangchi":
				animal.transform.localScale = Vector3.one * 360f;
				break;
			case "jilong":
				animal.transform.localScale = Vector3.one * 130f;
				break;
			case "zhonglong":
				animal.transform.localScale = Vector3.one * 120f;
				break;
			case "jiaobi":
				animal.transform.localScale = Vector3.one * 200f;
				break;
			case "aidemengdun":
				animal.transform.localScale = Vector3.one * 150f;
				break;
			case "qianshou":
				animal.transform.localScale = Vector3.one * 360f;
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Returns a scale factor for a name; any name not listed gets 0.5. For example "meihelong"
	/// gives 0.26 and "zhonglong" gives 1.
	/// </summary>
	public static float getWeiChangjingScale(string animalName)
	{
		// The default matches the "yilong" case, so removing that case would not change its
		// result.
		float result = 0.5f;
		switch (animalName)
		{
		case "qinlong":
			result = 0.66f;
			break;
		case "sanjiaolong":
			result = 0.63f;
			break;
		case "meihelong":
			result = 0.26f;
			break;
		case "xunmenglong":
			result = 0.34f;
			break;
		case "yuanjiao":
			result = 0.3f;
			break;
		case "lengchi":
			result = 0.26f;
			break;
		case "shangchi":
			result = 0.26f;
			break;
		case "yingwuzui":
			result = 0.26f;
			break;
		case "jiasidun":
			result = 0.4f;
			break;
		case "qianshou":
			result = 0.3f;
			break;
		case "zhilong":
			result = 0.3f;
			break;
		case "jil":
			result = 0.56f;
			break;
		case "yilong":
			result = 0.5f;
			break;
		case "shie":
			result = 0.6f;
			break;
		case "jianlong":
			result = 0.62f;
			break;
		case "jiaobi":
			result = 0.52f;
			break;
		case "jialong":
			result = 0.8f;
			break;
		case "liandao":
			result = 0.8f;
			break;
		case "bawang":
			result = 0.6f;
			break;
		case "fuzhi":
			result = 0.6f;
			break;
		case "aidemengdun":
			result = 0.6f;
			break;
		case "jilong":
			result = 0.7f;
			break;
		case "yuanding":
			result = 0.9f;
			break;
		case "zhonglong":
			result = 1f;
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns a tree offset for a name from one of four groups, and both
	/// getTreeTransformLocalPostion and getTreeTransformScale use the same name groups, so a name
	/// moved between groups should be moved in both.
	/// </summary>
	public static Vector3 getTreeTransformLocalPostion(string animalName)
	{
		Vector3 result = Vector3.zero;
		switch (animalName)
		{
		// These four names fall through to the zero default, like any unknown name.
		case "qinlong":
		case "sanjiaolong":
		case "meihelong":
		case "xunmenglong":
			break;
		case "yuanjiao":
		case "yilong":
		case "yingwuzui":
		case "qianshou":
		case "jiasidun":
		case "zhilong":
		case "lengchi":
		case "jil":
		case "jialong":
		case "shangchi":
			// The one group with a real offset: 0.8 on x and -1.2 on z, with y left at zero.
			result = new Vector3(0.8f, 0f, -1.2f);
			break;
		case "jianlong":
		case "jiaobi":
		case "shie":
		case "liandao":
		case "bawang":
		case "fuzhi":
		case "aidemengdun":
		case "jilong":
			// Explicitly zero, which is the same as the default, so this group gets no offset
			// either.
			result = new Vector3(0f, 0f, 0f);
			break;
		case "yuanding":
		case "zhonglong":
			// Only z moves, by 0.3.
			result = new Vector3(0f, 0f, 0.3f);
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns a tree scale for a name: 1.3, 0.9 or 0.7 for the groups below, and 1 for the first
	/// group and any unknown name.
	/// </summary>
	public static float getTreeTransformScale(string animalName)
	{
		// 1 is both the default and the result for the first group, whose break leaves it
		// unchanged.
		float result = 1f;
		switch (animalName)
		{
		case "qinlong":
		case "sanjiaolong":
		case "meihelong":
		case "xunmenglong":
			break;
		case "yuanjiao":
		case "yilong":
		case "yingwuzui":
		case "qianshou":
		case "jiasidun":
		case "zhilong":
		case "lengchi":
		case "jil":
		case "jialong":
		case "shangchi":
			result = 1.3f;
			break;
		case "jianlong":
		case "jiaobi":
		case "shie":
		case "liandao":
		case "bawang":
		case "fuzhi":
		case "aidemengdun":
		case "jilong":
			result = 0.9f;
			break;
		case "yuanding":
		case "zhonglong":
			result = 0.7f;
			break;
		}
		return result;
	}

	/// <summary>
	/// Reports whether the name appears in Constants.MAGIC_FRUITS_FREE_OBJ_LIST, using exact,
	/// case-sensitive string equality.
	/// </summary>
	public static bool isFreeObjs(string name)
	{
		bool result = false;
		// A linear scan that stops at the first match; duplicates in the list make no difference,
		// and an empty list returns false.
		for (int i = 0; i < Constants.MAGIC_FRUITS_FREE_OBJ_LIST.Length; i++)
		{
			// The list element is the receiver, so a null name returns false for each entry and
			// does not throw.
			if (Constants.MAGIC_FRUITS_FREE_OBJ_LIST[i].Equals(name))
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns true when both names are equal, compared exactly and case-sensitively.
	/// </summary>
	public static bool isTheSomeObject(string curr, string last)
	{
		// curr is the receiver, so it must not be null or this throws; a null last simply gives
		// false.
		return curr.Equals(last);
	}
}
