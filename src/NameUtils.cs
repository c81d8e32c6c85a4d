/*
 * Maps short lowercase asset keys to a category label and to a bilingual display name, and moves a
 * model's first child along its local Y axis. getAnimalType and getFruitsType each compare the key
 * exactly against fixed case lists and return a category string such as "Land", "Fruit" or
 * "Scene", or an empty string when nothing matches. getNames first removes everything up to the
 * first slash of its argument, looks up the remaining key, and returns the Chinese and English
 * names joined as "Chinese/English". The methods are static, keep no state between calls and can
 * be called in any order, without a NameUtils instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public partial class NameUtils: MonoBehaviour {
	/// <summary>
	/// Static, so one flag is shared by every NameUtils component and every caller; it starts as
	/// false.
	/// </summary>
	public static bool isSameObject = false;

	/// <summary>
	/// These static tables have no initializer, so each one holds null until some code assigns it,
	/// and indexing one before that throws.
	/// </summary>
	private static Dictionary<string ,int> animal1;
	private static Dictionary<string ,int> animal;
	private static Dictionary<string ,int> animal2;
	private static Dictionary<string ,int> animal3;
	private static Dictionary<string ,int> fruits;
	private static Dictionary<string ,int> fruits1;
	private static Dictionary<string ,int> fruits2;
	private static Dictionary<string ,int> fruits3;
	private static Dictionary<string ,int> fruits4;
	private static Dictionary<string ,int> nameTable10;
	private static Dictionary<string ,int> nameTable11;
	private static Dictionary<string ,int> nameTable12;
	private static Dictionary<string ,int> nameTable13;
	private static Dictionary<string ,int> nameTable14;
	private static Dictionary<string ,int> nameTable15;
	private static Dictionary<string ,int> nameTable16;
	private static Dictionary<string ,int> nameTable17;
	private static Dictionary<string ,int> nameTable18;
	private static Dictionary<string ,int> nameTable19;
	private static Dictionary<string ,int> nameTable20;
	private static Dictionary<string ,int> nameTable21;
	private static Dictionary<string ,int> nameTable22;
	private static Dictionary<string ,int> nameTable23;
	private static Dictionary<string ,int> nameTable24;
	private static Dictionary<string ,int> nameTable25;
	private static Dictionary<string ,int> nameTable26;
	private static Dictionary<string ,int> nameTable27;
	private static Dictionary<string ,int> nameTable28;
	private static Dictionary<string ,int> nameTable29;
	private static Dictionary<string ,int> nameTable30;
	private static Dictionary<string ,int> nameTable31;
	private static Dictionary<string ,int> nameTable32;
	private static Dictionary<string ,int> nameTable33;
	private static Dictionary<string ,int> nameTable34;
	private static Dictionary<string ,int> nameTable35;
	private static Dictionary<string ,int> nameTable36;
	private static Dictionary<string ,int> nameTable37;
	private static Dictionary<string ,int> nameTable38;
	private static Dictionary<string ,int> nameTable39;

	/// <summary>
	/// Returns the category for an exact, case-sensitive key: "laohu" gives "Land" and "Laohu"
	/// gives an empty string. Some keys that getNames can translate, such as "chache", "huojian" or
	/// "wajueji", are not listed here and also give an empty string. Callers should treat an empty
	/// result as "no category".
	/// </summary>
	public static string getAnimalType (string AnimalName)
	{
		string name = string.Empty;
		// A string switch with no default branch leaves name as string.Empty for any unlisted key,
		// and a null key also falls through without throwing.
		switch (AnimalName) {
		case "cc":
			name = "CC";
			break;
		// Several keys share each label through fall-through cases, so adding a key to a category
		// only needs one more case line above that group's assignment.
		case "laohu":
		case "zhu":
		case "ma":
		case "niu":
		case "changjinglu":
		case "yang":
		case "luotuo":
		case "baozi":
		case "lang":
		case "daishu":
		case "banma":
		case "xiniu":
		case "lingyang":
		case "daxiang":
		case "shizi":
		case "yezhu":
		case "xiongmao":
		case "beijixiong":
		case "hema":
		case "meihualu":
		case "huli":
		case "rou":
		case "fenlelix_jianlong":
			name = "Land";
			break;
		// Every key in this group returns "Dinosaur", even though getNames gives many of them
		// names ending in "saurus" or similar.
		case "yuanding":
		case "zhilong":
		case "jianlong":
		case "jil":
		case "yuanjiao":
		case "yilong":
		case "shie":
		case "liandao":
		case "bawang":
		case "yingwuzui":
		case "fuzhi":
		case "lengchi":
		case "jialong":
		case "jiasidun":
		case "shangchi":
		case "jilong":
		case "zhonglong":
		case "jiaobi":
		case "aidemengdun":
		case "qianshou":
		case "meihelong":
		case "qinlong":
		case "sanjiaolong":
		case "xunmenglong":
			name = "Dinosaur";
			break;
		case "laoying":
		case "dandinghe":
		case "wuya":
		case "yanzi":
		case "bailu":
		case "juzuiniao":
		case "xique":
		case "dujuan":
		case "junjianniao":
		case "zhuomuniao":
		case "tiane":
		case "tihu":
		case "maotouying":
		case "huolieniao":
		case "fengniao":
		case "huangli":
		case "tujiu":
		case "jingtouguan":
		case "pilu":
		case "jingangyingwu":
			name = "Sky";
			break;
		case "xiaochouyu":
		case "dabaisha":
		case "haibao":
		case "fufen":
		case "haima":
		case "haishi":
		case "hetun":
		case "baofangfu":
		case "haitun":
		case "shuangjisha":
		case "wuzei":
		case "yewenyinjiao":
		case "haixiang":
		case "hujing":
		case "lanjing":
		case "jianyu":
		case "haigui":
		case "zhangyu":
		case "ankang":
		case "shiziyu":
		case "ditie":
			name = "Ocean";
			break;
		case "qingting":
		case "hudie":
		case "xishuai":
		case "lougu":
		case "yiyu":
		case "mayi":
		case "yinghuochong":
		case "shikelang":
		case "mifeng":
		case "qusou":
		case "qiaojia":
		case "zhameng":
		case "chunxiang":
		case "piaochong":
		case "jinguizi":
		case "dujiaoxian":
		case "koutouchong":
		case "chan":
		case "yezichong":
		case "tianniu":
			name = "Insect";
			break;
		// Here "huluobo" and "yumi" return "Fruit", but getFruitsType returns "Vegetable" for
		// both, so the result for these keys depends on which method a caller uses. "blue_lajiao"
		// also returns "Fruit", while the plain "lajiao" further down returns "Vegetable".
		case "fanqie":
		case "blue_lajiao":
		case "yumi":
		case "huluobo":
		case "xigua":
		case "putao":
		case "pingguo":
		case "chengzi":
		case "yellow_caomei":
		case "yangtao":
		case "boluo":
		case "caomei":
		case "huolongguo":
		case "mangguo":
		case "muli":
		case "xiangjiao":
		case "youtao":
		case "fruitzhengtu":
		case "brown_xigua":
			name = "Fruit";
			break;
		case "feiji":
		case "zhishengfeiji":
		case "motuoche":
		case "zixingche":
		case "xiaofangche":
		case "train":
		case "yueyeche":
		case "jiaobanche":
		case "fanchuan":
		case "chuzuche":
		case "jipuche":
		case "jiuhuche":
		case "kuaiting":
		case "lunchuan":
		case "gonggongqiche":
		case "huoche":
			name = "Traffic";
			break;
		// Only lowercase single letters match, so "A" returns an empty string. Each of the 26
		// letters returns "Abc".
		case "a":
		case "b":
		case "c":
		case "d":
		case "e":
		case "f":
		case "g":
		case "h":
		case "i":
		case "j":
		case "k":
		case "l":
		case "m":
		case "n":
		case "o":
		case "p":
		case "q":
		case "r":
		case "s":
		case "t":
		case "u":
		case "v":
		case "w":
		case "x":
		case "y":
		case "z":
			name = "Abc";
			break;
		// This is a second case group that also returns "Fruit". A key may appear in only one case
		// label of this switch, so C# rejects a duplicate key at compile time instead of letting
		// one entry quietly shadow another.
		case "chouju":
		case "hamigua":
		case "liulian":
		case "lizhi":
		case "mihoutao":
		case "yezi":
		case "ningmeng":
		case "zhao":
			name = "Fruit";
			break;
		// Vegetable keys return "Vegetable". "lajiao" returns "Vegetable" here, while the prefixed
		// "blue_lajiao" in the earlier group returns "Fruit".
		case "baicai":
		case "xihongshi":
		case "huanggua":
		case "kugua":
		case "lajiao":
		case "lianou":
		case "luobo":
		case "mogu":
		case "nangua":
		case "qiezi":
		case "shanyao":
		case "shengjiang":
		case "tudou":
		case "wandou":
		case "xihulu":
		case "yangcong":
		case "yuanshengcai":
		case "zhusun":
			name = "Vegetable";
			break;
		// Numbers are matched by their spelled-out English word, not by digits: "three" returns
		// "Number", but "3" returns an empty string.
		case "zero":
		case "one":
		case "two":
		case "three":
		case "four":
		case "five":
		case "six":
		case "seven":
		case "eight":
		case "nine":
		case "ten":
			name = "Number";
			break;
		// Scene keys must include the "Scene_" prefix with a capital S. getNames has no entries
		// for these keys, so getNames returns "/" for them.
		case "Scene_bye":
		case "Scene_good_morning":
		case "Scene_good_night":
		case "Scene_hi":
		case "Scene_how_are_you":
		case "Scene_lets_go":
		case "Scene_nice_to_meet_you":
		case "Scene_no":
		case "Scene_ok":
		case "Scene_so_bad":
		case "Scene_sorry":
		case "Scene_stop":
		case "Scene_thank_you":
		case "Scene_very_good":
		case "Scene_yes":
		case "Scene_song":
			name = "Scene";
			break;
		}
		// The result is either one of the fixed labels above or string.Empty. It is never null.
		return name;
	}

	/// <summary>
	/// Recognizes a narrower set of keys than getAnimalType: letters, fruits, vegetables, numbers
	/// and scenes. Animal, dinosaur, bird, sea, insect and vehicle keys all return an empty string.
	/// For example, "laohu" gives "" here but "Land" from getAnimalType.
	/// </summary>
	public static string getFruitsType (string AnimalName)
	{
		string name = string.Empty;
		// As in getAnimalType, the switch matches exactly and case-sensitively. A null or unlisted
		// key leaves name empty.
		switch (AnimalName) {
		case "cc":
			name = "CC";
			break;
		case "a":
		case "b":
		case "c":
		case "d":
		case "e":
		case "f":
		case "g":
		case "h":
		case "i":
		case "j":
		case "k":
		case "l":
		case "m":
		case "n":
		case "o":
		case "p":
		case "q":
		case "r":
		case "s":
		case "t":
		case "u":
		case "v":
		case "w":
		case "x":
		case "y":
		case "z":
			name = "Abc";
			break;
		// This single fruit group covers the fruit keys that getAnimalType splits across two
		// groups. It leaves out "huluobo" and "yumi", which this method places under "Vegetable".
		case "caomei":
		case "chengzi":
		case "chouju":
		case "hamigua":
		case "huolongguo":
		case "liulian":
		case "lizhi":
		case "mangguo":
		case "mihoutao":
		case "muli":
		case "pingguo":
		case "putao":
		case "xiangjiao":
		case "xigua":
		case "yangtao":
		case "yezi":
		case "youtao":
		case "ningmeng":
		case "zhao":
		case "boluo":
			name = "Fruit";
			break;
		// "huluobo" and "yumi" return "Vegetable" here, which differs from getAnimalType.
		case "baicai":
		case "xihongshi":
		case "huanggua":
		case "huluobo":
		case "kugua":
		case "lajiao":
		case "lianou":
		case "luobo":
		case "mogu":
		case "nangua":
		case "qiezi":
		case "shanyao":
		case "shengjiang":
		case "tudou":
		case "wandou":
		case "xihulu":
		case "yangcong":
		case "yuanshengcai":
		case "yumi":
		case "zhusun":
			name = "Vegetable";
			break;
		case "zero":
		case "one":
		case "two":
		case "three":
		case "four":
		case "five":
		case "six":
		case "seven":
		case "eight":
		case "nine":
		case "ten":
			name = "Number";
			break;
		case "Scene_bye":
		case "Scene_good_morning":
		case "Scene_good_night":
		case "Scene_hi":
		case "Scene_how_are_you":
		case "Scene_lets_go":
		case "Scene_nice_to_meet_you":
		case "Scene_no":
		case "Scene_ok":
		case "Scene_so_bad":
		case "Scene_sorry":
		case "Scene_stop":
		case "Scene_thank_you":
		case "Scene_very_good":
		case "Scene_yes":
		case "Scene_song":
			name = "Scene";
			break;
		}
		return name;
	}

	/// <summary>
	/// Accepts either a bare key such as "laohu" or a path-like string such as "Animals/laohu", and
	/// returns "Chinese/English", for example "老虎/Tiger". A null argument throws
	/// NullReferenceException at the IndexOf call, before any lookup takes place.
	/// </summary>
	public static string getNames (string nameString)
	{
		string name = string.Empty; //英文版名称
		string ResultName = string.Empty; //中文版名称
		// If there is no slash, IndexOf returns -1, so Substring(0) keeps the whole string. If
		// there is a slash, only the text after the first one is kept: "Animals/laohu" becomes
		// "laohu", while "a/b/laohu" becomes "b/laohu" and matches no case.
		string StringName = nameString.Substring (nameString.IndexOf ("/") + 1).ToString ();
		// An unmatched key leaves both names empty, so the method returns just "/". Callers that
		// split the result on '/' then get two empty parts.
		switch (StringName) {
		case "cc":
			name = "CC";
			ResultName = "萌橙";
			break;
		case "laoying":
			name = "Eagle";
			ResultName = "老鹰";
			break;
		case "laohu":
			name = "Tiger";
			ResultName = "老虎";
			break;
		case "zhu":
			name = "Pig";
			ResultName = "猪";
			break;
		case "ma":
			name = "Horse";
			ResultName = "马";
			break;
		case "niu":
			name = "Cow";
			ResultName = "牛";
			break;
		case "changjinglu":
			name = "Giraffe";
			ResultName = "长颈鹿";
			break;
		case "yang":
			name = "Sheep";
			ResultName = "羊";
			break;
		case "luotuo":
			name = "Camel";
			ResultName = "骆驼";
			break;
		case "baozi":
			name = "Leopard";
			ResultName = "豹子";
			break;
		case "lang":
			name = "Wolf";
			ResultName = "狼";
			break;
		case "daishu":
			name = "Kangaroo";
			ResultName = "袋鼠";
			break;
		case "banma":
			name = "Zebra";
			ResultName = "斑马";
			break;
		case "xiniu":
			name = "Rhinoceros";
			ResultName = "犀牛";
			break;
		case "lingyang":
			name = "Atelope";
			ResultName = "羚羊";
			break;
		case "daxiang":
			name = "Elephant";
			ResultName = "大象";
			break;
		case "shizi":
			name = "Lion";
			ResultName = "狮子";
			break;
		case "yezhu":
			name = "Wild boar";
			ResultName = "野猪";
			break;
		case "xiongmao":
			name = "Panda";
			ResultName = "大熊猫";
			break;
		case "beijixiong":
			name = "Polar bear";
			ResultName = "北极熊";
			break;
		case "hema":
			name = "Hippo";
			ResultName = "河马";
			break;
		case "meihualu":
			name = "Sika deer";
			ResultName = "梅花鹿";
			break;
		case "qinlong":
			name = "Iguanodon";
			ResultName = "禽龙";
			break;
		case "xunmenglong":
			name = "Velociraptor";
			ResultName = "迅猛龙";
			break;
		case "sanjiaolong":
			name = "Triceratops";
			ResultName = "三角龙";
			break;
		case "meihelong":
			name = "Compsognathus";
			ResultName = "美颌龙";
			break;
		case "yuanding":
			name = "Camarasaurus";
			ResultName = "圆顶龙";
			break;
		case "zhilong":
			name = "Scelidosaurus";
			ResultName = "肢龙";
			break;
		case "jianlong":
			name = "Stegosaurus";
			ResultName = "剑龙";
			break;
		case "jil":
			name = "Styracosaurus";
			ResultName = "戟龙";
			break;
		case "yuanjiao":
			name = "Protoceratops";
			ResultName = "原角龙";
			break;
		case "yilong":
			name = "Pterosauria";
			ResultName = "翼龙";
			break;
		case "shie":
			name = "Suchomimus";
			ResultName = "似鳄龙";
			break;
		case "liandao":
			name = "Therizinosaurus";
			ResultName = "镰刀龙";
			break;
		case "bawang":
			name = "Tyrannosaurus";
			ResultName = "霸王龙";
			break;
		case "yingwuzui":
			name = "Psittacosaurus";
			ResultName = "鹦鹉嘴龙";
			break;
		case "fuzhi":
			name = "Parasaurolophus";
			ResultName = "副栉龙";
			break;
		case "lengchi":
			name = "Hypsilophodon";
			ResultName = "棱齿龙";
			break;
		case "jialong":
			name = "Ankylosaurus";
			ResultName = "甲龙";
			break;
		case "jiasidun":
			name = "Gastonia";
			ResultName = "加斯顿龙";
			break;
		case "shangchi":
			name = "Troodon";
			ResultName = "伤齿龙";
			break;
		case "jilong":
			name = "Spinosaurus";
			ResultName = "棘龙";
			break;
		case "zhonglong":
			name = "Barosaurus";
			ResultName = "重龙";
			break;
		case "jiaobi":
			name = "Ceratosaurus";
			ResultName = "角鼻龙";
			break;
		case "aidemengdun":
			name = "Edmontosaurus";
			ResultName = "埃德蒙顿龙";
			break;
		case "qianshou":
			name = "Chirostenotes";
			ResultName = "纤手龙";
			break;
		case "dandinghe":
			name = "Red-crowned crane";
			ResultName = "丹顶鹤";
			break;
		case "wuya":
			name = "Crow";
			ResultName = "乌鸦";
			break;
		case "yanzi":
			name = "Swallow";
			ResultName = "燕子";
			break;
		case "bailu":
			name = "Egret";
			ResultName = "白鹭";
			break;
		case "juzuiniao":
			name = "Toucan";
			ResultName = "巨嘴鸟";
			break;
		case "xique":
			name = "Magpie";
			ResultName = "喜鹊";
			break;
		case "dujuan":
			name = "Cuckoo";
			ResultName = "杜鹃";
			break;
		case "junjianniao":
			name = "Frigatebird";
			ResultName = "军舰鸟";
			break;
		case "zhuomuniao":
			name = "Woodpecker";
			ResultName = "啄木鸟";
			break;
		case "tiane":
			name = "Swan";
			ResultName = "天鹅";
			break;
		case "tihu":
			name = "Cormorant";
			ResultName = "鹈鹕";
			break;
		case "maotouying":
			name = "Owl";
			ResultName = "猫头鹰";
			break;
		case "huolieniao":
			name = "Flamingo";
			ResultName = "火烈鸟";
			break;
		case "fengniao":
			name = "Hummingbird";
			ResultName = "蜂鸟";
			break;
		case "huangli":
			name = "Oriolidae";
			ResultName = "黄鹂";
			break;
		case "tujiu":
			name = "Vulture";
			ResultName = "秃鹫";
			break;
		case "jingtouguan":
			name = "Shoebill";
			ResultName = "鲸头鹳";
			break;
		case "pilu":
			name = "Spoonbill";
			ResultName = "琵鹭";
			break;
		case "jingangyingwu":
			name = "Macaw";
			ResultName = "金刚鹦鹉";
			break;
		case "xiaochouyu":
			name = "Clownfish";
			ResultName = "小丑鱼";
			break;
		case "dabaisha":
			name = "Great white shark";
			ResultName = "大白鲨";
			break;
		case "haibao":
			name = "Seal";
			ResultName = "海豹";
			break;
		case "fufen":
			name = "Manta ray";
			ResultName = "蝠鲼";
			break;
		case "haima":
			name = "Seahorse";
			ResultName = "海马";
			break;
		case "haishi":
			name = "Sea lion";
			ResultName = "海狮";
			break;
		case "hetun":
			name = "Puffer";
			ResultName = "河鲀";
			break;
		case "baofangfu":
			name = "Gurnard";
			ResultName = "豹鲂鮄";
			break;
		case "haitun":
			name = "Dolphin";
			ResultName = "海豚";
			break;
		case "shuangjisha":
			name = "Hammerhead shark";
			ResultName = "双髻鲨";
			break;
		case "wuzei":
			name = "Squid";
			ResultName = "乌贼";
			break;
		case "yewenyinjiao":
			name = "Elephantfish";
			ResultName = "叶吻银鲛";
			break;
		case "haixiang":
			name = "Walrus";
			ResultName = "海象";
			break;
		case "hujing":
			name = "Killer whale";
			ResultName = "虎鲸";
			break;
		case "lanjing":
			name = "Blue Whale";
			ResultName = "蓝鲸";
			break;
		case "jianyu":
			name = "Swordfish";
			ResultName = "剑鱼";
			break;
		case "haigui":
			name = "Sea turtle";
			ResultName = "海龟";
			break;
		case "zhangyu":
			name = "Octopus";
			ResultName = "章鱼";
			break;
		case "ankang":
			name = "Anglerfish";
			ResultName = "鮟鱇";
			break;
		case "shiziyu":
			name = "Lionfish";
			ResultName = "狮子鱼";
			break;
		case "qingting":
			name = "Dragonfly";
			ResultName = "蜻蜓";
			break;
		case "hudie":
			name = "Butterfly";
			ResultName = "蝴蝶";
			break;
		case "xishuai":
			name = "Cricket";
			ResultName = "蟋蟀";
			break;
		case "lougu":
			name = "Mole cricket";
			ResultName = "蝼蛄";
			break;
		case "yiyu":
			name = "Silverfish";
			ResultName = "衣鱼";
			break;
		case "mayi":
			name = "Ant";
			ResultName = "蚂蚁";
			break;
		case "yinghuochong":
			name = "Firefly";
			ResultName = "萤火虫";
			break;
		case "shikelang":
			name = "Dung beetle";
			ResultName = "屎壳螂";
			break;
		case "mifeng":
			name = "Bee";
			ResultName = "蜜蜂";
			break;
		case "qusou":
			name = "Earwig";
			ResultName = "蠼螋";
			break;
		case "qiaojia":
			name = "Stag beetle";
			ResultName = "锹甲";
			break;
		case "zhameng":
			name = "Grasshopper";
			ResultName = "蚱蜢";
			break;
		case "chunxiang":
			name = "Stink bug";
			ResultName = "椿象";
			break;
		case "piaochong":
			name = "Seven-spot ladybird";
			ResultName = "七星瓢虫";
			break;
		case "jinguizi":
			name = "Scarabaeidae";
			ResultName = "金龟子";
			break;
		case "dujiaoxian":
			name = "Rhinoceros beetle";
			ResultName = "独角仙";
			break;
		case "koutouchong":
			name = "Click beetle";
			ResultName = "叩头虫";
			break;
		case "chan":
			name = "Cicada";
			ResultName = "蝉";
			break;
		case "yezichong":
			name = "Stick insect";
			ResultName = "叶子虫";
			break;
		case "tianniu":
			name = "Long-horned beetle";
			ResultName = "天牛";
			break;
		// Number keys return the digit as the Chinese part and the English word as the other part:
		// "three" gives "3/Three" and "ten" gives "10/Ten". "zero" is the one entry whose English
		// part stays lowercase, so it gives "0/zero".
		case "zero":
			name = "zero";
			ResultName = "0";
			break;
		case "one":
			name = "One";
			ResultName = "1";
			break;
		case "two":
			name = "Two";
			ResultName = "2";
			break;
		case "three":
			name = "Three";
			ResultName = "3";
			break;
		case "four":
			name = "Four";
			ResultName = "4";
			break;
		case "five":
			name = "Five";
			ResultName = "5";
			break;
		case "six":
			name = "Six";
			ResultName = "6";
			break;
		case "seven":
			name = "Seven";
			ResultName = "7";
			break;
		case "eight":
			name = "Eight";
			ResultName = "8";
			break;
		case "nine":
			name = "Nine";
			ResultName = "9";
			break;
		case "ten":
			name = "Ten";
			ResultName = "10";
			break;
		case "baicai":
			name = "Cabbage";
			ResultName = "白菜";
			break;
		case "boluo":
			name = "Pineapple";
			ResultName = "菠萝";
			break;
		case "caomei":
			name = "Strawberry";
			ResultName = "草莓";
			break;
		case "chengzi":
			name = "Orange";
			ResultName = "橙子";
			break;
		case "hamigua":
			name = "Hami melon";
			ResultName = "哈密瓜";
			break;
		case "huanggua":
			name = "Cucumber";
			ResultName = "黄瓜";
			break;
		case "huluobo":
			name = "Carrot";
			ResultName = "胡萝卜";
			break;
		case "huolongguo":
			name = "Pitaya";
			ResultName = "火龙果";
			break;
		case "kugua":
			name = "Balsam pear";
			ResultName = "苦瓜";
			break;
		case "lajiao":
			name = "Chili";
			ResultName = "辣椒";
			break;
		case "lianou":
			name = "Lotus root";
			ResultName = "莲藕";
			break;
		case "liulian":
			name = "Durian";
			ResultName = "榴莲";
			break;
		case "lizhi":
			name = "Leechee";
			ResultName = "荔枝";
			break;
		case "tudou":
			name = "Potato";
			ResultName = "土豆";
			break;
		case "mangguo":
			name = "Mango";
			ResultName = "芒果";
			break;
		case "mihoutao":
			name = "Kiwi";
			ResultName = "猕猴桃";
			break;
		case "nangua":
			name = "Pumpkin";
			ResultName = "南瓜";
			break;
		case "ningmeng":
			name = "Lemon";
			ResultName = "柠檬";
			break;
		case "pingguo":
			name = "Apple";
			ResultName = "苹果";
			break;
		case "putao":
			name = "Grape";
			ResultName = "葡萄";
			break;
		case "qiezi":
			name = "Eggplant";
			ResultName = "茄子";
			break;
		case "wandou":
			name = "Pea";
			ResultName = "豌豆";
			break;
		case "xiangjiao":
			name = "Banana";
			ResultName = "香蕉";
			break;
		case "xigua":
			name = "Watermelon";
			ResultName = "西瓜";
			break;
		case "xihongshi":
			name = "Tomato";
			ResultName = "西红柿";
			break;
		case "yangcong":
			name = "Onion";
			ResultName = "洋葱";
			break;
		case "yangtao":
			name = "Starfruit";
			ResultName = "杨桃";
			break;
		case "yezi":
			name = "Coconut";
			ResultName = "椰子";
			break;
		case "yumi":
			name = "Corn";
			ResultName = "玉米";
			break;
		case "zhao":
			name = "Jujube";
			ResultName = "枣";
			break;
		case "youtao":
			name = "Nectarine";
			ResultName = "油桃";
			break;
		case "muli":
			name = "Quince";
			ResultName = "木梨";
			break;
		case "chouju":
			name = "Ugli fruit";
			ResultName = "丑橘";
			break;
		case "shanyao":
			name = "Yam";
			ResultName = "山药";
			break;
		case "xihulu":
			name = "Zucchini";
			ResultName = "西葫芦";
			break;
		case "luobo":
			name = "Radish";
			ResultName = "萝卜";
			break;
		case "mogu":
			name = "Mushroom";
			ResultName = "蘑菇";
			break;
		case "yuanshengcai":
			name = "Iceberg Lettuce";
			ResultName = "原生菜";
			break;
		case "shengjiang":
			name = "Ginger";
			ResultName = "生姜";
			break;
		case "zhusun":
			name = "Bamboo shoot";
			ResultName = "竹笋";
			break;
		// Letters have no Chinese part, so "a" returns "/A". The result still starts with the
		// slash, so splitting on '/' leaves an empty first element.
		case "a":
			name = "A";
			ResultName = "";
			break;
		case "b":
			name = "B";
			ResultName = "";
			break;
		case "c":
			name = "C";
			ResultName = "";
			break;
		case "d":
			name = "D";
			ResultName = "";
			break;
		case "e":
			name = "E";
			ResultName = "";
			break;
		case "f":
			name = "F";
			ResultName = "";
			break;
		case "g":
			name = "G";
			ResultName = "";
			break;
		case "h":
			name = "H";
			ResultName = "";
			break;
		case "i":
			name = "I";
			ResultName = "";
			break;
		case "j":
			name = "J";
			ResultName = "";
			break;
		case "k":
			name = "K";
			ResultName = "";
			break;
		case "l":
			name = "L";
			ResultName = "";
			break;
		case "m":
			name = "M";
			ResultName = "";
			break;
		case "n":
			name = "N";
			ResultName = "";
			break;
		case "o":
			name = "O";
			ResultName = "";
			break;
		case "p":
			name = "P";
			ResultName = "";
			break;
		case "q":
			name = "Q";
			ResultName = "";
			break;
		case "r":
			name = "R";
			ResultName = "";
			break;
		case "s":
			name = "S";
			ResultName = "";
			break;
		case "t":
			name = "T";
			ResultName = "";
			break;
		case "u":
			name = "U";
			ResultName = "";
			break;
		case "v":
			name = "V";
			ResultName = "";
			break;
		case "w":
			name = "W";
			ResultName = "";
			break;
		case "x":
			name = "X";
			ResultName = "";
			break;
		case "y":
			name = "Y";
			ResultName = "";
			break;
		case "z":
			name = "Z";
			ResultName = "";
			break;
		// In the vehicle cases ResultName is assigned before name. The order of these two
		// assignments does not change the result. Several of these keys, such as "chache",
		// "diaoche" and "xiaoche", have no category in getAnimalType.
		case "chache":
			ResultName = "叉车";
			name = "Forklift";
			break;
		case "chanche":
			ResultName = "铲车";
			name = "Loader";
			break;
		case "chuzuche":
			ResultName = "出租车";
			name = "Taxi";
			break;
		case "diaoche":
			ResultName = "吊车";
			name = "Crane";
			break;
		case "fanchuan":
			ResultName = "帆船";
			name = "Sailboat";
			break;
		case "feiji":
			ResultName = "飞机";
			name = "Plane";
			break;
		case "gonggongqiche":
			ResultName = "公共汽车";
			name = "Bus";
			break;
		case "huoche":
			ResultName = "货车";
			name = "Truck";
			break;
		case "huojian":
			ResultName = "火箭";
			name = "Rocket";
			break;
		case "jiaobanche":
			ResultName = "搅拌车";
			name = "Concrete Mixer";
			break;
		case "jingche":
			ResultName = "警车";
			name = "Police Car";
			break;
		case "jiuhuche":
			ResultName = "救护车";
			name = "Ambulance";
			break;
		case "kuaiting":
			ResultName = "快艇";
			name = "Speedboat";
			break;
		case "lunchuan":
			ResultName = "轮船";
			name = "Steamer";
			break;
		case "motuoche":
			ResultName = "摩托车";
			name = "Motorcycle";
			break;
		case "nitouche":
			ResultName = "泥头车";
			name = "Dump Truck";
			break;
		case "saiche":
			ResultName = "赛车";
			name = "Racing Car";
			break;
		case "train":
			ResultName = "火车";
			name = "Train";
			break;
		case "wajueji":
			ResultName = "挖掘机";
			name = "Excavator";
			break;
		case "xiaoche":
			ResultName = "校车";
			name = "School Bus";
			break;
		case "xiaofangche":
			ResultName = "消防车";
			name = "Fire Engine";
			break;
		case "xiaojiaoche":
			ResultName = "小轿车";
			name = "Car";
			break;
		case "yueyeche":
			ResultName = "越野车";
			name = "SUV";
			break;
		case "zhishengfeiji":
			ResultName = "直升飞机";
			name = "Helicopter";
			break;
		case "zixingche":
			ResultName = "自行车";
			name = "Bike";
			break;
		}
		// Joins the two names with the Chinese part first, so callers that split on '/' find the
		// Chinese name at index 0 and the English name at index 1. Neither name contains a slash,
		// so the split always yields exactly two parts.
		return ResultName + "/" + name;
	}

	/// <summary>
	/// Moves only the first child of bird, leaving bird itself in place. Transform.GetChild(0)
	/// throws if bird has no children. The position is local to bird, so X and Z are forced to 0
	/// and any earlier horizontal offset of that child is lost.
	/// </summary>
	public static void correctModelPos (GameObject bird, float posY)
	{
		// A fresh Vector3 is assigned instead of changing just Y, because Vector3 is a value type
		// and the localPosition property returns a copy. For example, posY = 0.5 places the child
		// at (0, 0.5, 0) relative to bird.
		bird.transform.GetChild (0).localPosition = new Vector3 (0, posY, 0);
	}

	/// <summary>
	/// Undoes correctModelPos by putting the first child back at bird's origin. This has the same
	/// effect as calling correctModelPos(bird, 0), and it also throws when bird has no children.
	/// </summary>
	public static void resetModelPos (GameObject bird)
	{
		// All three axes are cleared, so any X or Z offset the child had in the prefab is removed
		// as well.
		bird.transform.GetChild (0).localPosition = new Vector3 (0, 0, 0);
	}
}
