/*
 * Holds the lesson word lists and each lesson's best star count, reached through one lazily built
 * shared instance. Twenty lessons are string arrays of item names, picked by selectedPosition; the
 * random pick and shuffle methods both read the selected lesson. A second table maps item names
 * from the last four lessons to four-name choice lists. Star counts live in one stored string with
 * one digit per lesson, read and written through Util and padded or cut to lessionCount before it
 * is parsed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
public class LessionManager{

	private static LessionManager _instance;
	/// <summary>
	/// The first call creates the instance and runs init, so the lesson data is built once; later
	/// calls return the same object.
	/// </summary>
	public static LessionManager getInstance(){
		if(_instance == null){
			_instance = new LessionManager ();
			_instance.init();
		}
		return _instance;
	}

	//------------------课程---------------
	private List<string[]> _lessions = new List<string[]>();
	/// <summary>
	/// Filled by initLession with 40 keys, one for each item of lessons 16 to 19. Each value lists
	/// four names and always includes its own key, at a varying position.
	/// </summary>
	public Dictionary<string, List<string >> _fenlelixLessions = new Dictionary<string, List<string>> ();
	/// <summary>
	/// Index into _lessions and also the character position in the star string, so it must be 0 to
	/// lessionCount - 1.
	/// </summary>
	public int selectedPosition = 0;//选中某个课程

	/// <summary>
	/// Length of the star string; it equals the 20 arrays added in initLession.
	/// </summary>
	public int lessionCount = 20;

	/// <summary>
	/// Call only once: a second call appends 20 more lessons, and then Dictionary.Add throws on the
	/// first key that already exists.
	/// </summary>
	public void initLession(){
		string[] yezhu = 
		{ "laohu", "meihualu", "xiongmao", "daishu", "lang", "luotuo", "lingyang", "niu", "zhu", "ma"};
		string[] haiyang = { "yang", "hema","xiniu", "daxiang", "yezhu", "shizi", "changjinglu", "banma", "beijixiong", "baozi"};
		string[] haixia = { "xiaochouyu", "shiziyu", "haigui", "dabaisha", "haixiang", "jianyu", "lanjing", "shuangjisha", "wuzei", "haibao"};
		string[] pipa = { "fufen", "haitun", "hujing", "haishi", "yewenyinjiao", "haima", "baofangfu", "ankang", "zhangyu", "hetun"};
		string[] tianxiang = { "huangli", "junjianniao", "yanzi", "tihu", "maotouying", "wuya", "tujiu", "dujuan", "fengniao", "laoying"};
		string[] tianyong = {"jingangyingwu", "juzuiniao", "xique", "zhuomuniao", "bailu", "dandinghe", "huolieniao", "jingtouguan", "pilu","tiane"};
		string[] jietai = {"hudie", "mayi", "koutouchong", "yezichong", "qusou", "dujiaoxian", "chunxiang", "qingting","lougu", "zhameng"};
		string[] tianfang =  { "xishuai", "shikelang", "piaochong", "jinguizi", "mifeng", "yinghuochong", "yiyu", "tianniu", "qiaojia", "chan"};
		string[] fuqing = { "jianlong", "jilong", "zhonglong", "yingwuzui", "yuanding", "bawang", "jialong", "liandao", "fuzhi", "qianshou"};
		string[] jiaojing = { "yuanjiao", "jil", "aidemengdun", "jiasidun", "shangchi", "shie", "yilong", "zhilong", "lengchi","jiaobi"};
		string[] daicanting = {"rou", "zhu","fenlelix_jianlong", "xiniu", "changjinglu", "baozi", "niu", "meihualu", "yang", "daxiang"};
		string[] gongwu = {"haigui", "haima", "fufen", "haixiang", "zhangyu", "xiaochouyu", "dabaisha", "haitun", "shiziyu", "jianyu"};
		string[] yongdao = {"fanqie", "blue_lajiao", "yumi", "huluobo", "brown_xigua", "putao", "pingguo" , "chengzi", "yellow_caomei", "yangtao" };
		string[] jiaotonggongju = { "feiji", "zhishengfeiji","motuoche", "zixingche", "xiaofangche", "huoche", "yueyeche", "jiaobanche", "fanchuan", "kuaiting"};
		string[] zimu = { "a", "b", "c", "d", "e", "f", "g", "h", "i","j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t","u", "v", "w", "x", "y", "z", };
		string[] shuzi = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", };
		string[] shuiguo = { "pingguo", "ningmeng", "xiangjiao", "putao", "hamigua", "chengzi", "yezi", "caomei", "mangguo", "boluo",};
		string[] shuiguo2 = { "mihoutao", "yangtao", "xigua", "lizhi", "huolongguo", "liulian", "zhao", "youtao", "muli", "chouju", };
		string[] shucai = { "tudou" ,"huluobo", "qiezi", "xihongshi", "lianou", "nangua", "yumi", "kugua", "yangcong","lajiao",};
		string[] shucai2 = { "wandou", "huanggua" , "baicai", "shanyao", "xihulu", "luobo", "mogu", "zhusun", "yuanshengcai","shengjiang", };

		// Add order, not declaration order, fixes each lesson's index, so shuiguo2 is lesson 11
		// and shuiguo is 12. Reordering these lines shifts which stored star digit belongs to
		// which lesson. Most lessons have 10 items, but zimu has 26 and shuzi 11.
		_lessions.Add (yezhu);
		_lessions.Add (haiyang);
		_lessions.Add (haixia);
		_lessions.Add (pipa);
		_lessions.Add (tianxiang);
		_lessions.Add (tianyong);
		_lessions.Add (jietai);
		_lessions.Add (tianfang);
		_lessions.Add (fuqing);
		_lessions.Add (jiaojing);
		_lessions.Add (zimu);
		_lessions.Add (shuiguo2);
		_lessions.Add (shuiguo);
		_lessions.Add (shucai2);
		_lessions.Add (shucai);
		_lessions.Add (shuzi);
		_lessions.Add (daicanting);
		_lessions.Add (gongwu);
		_lessions.Add (yongdao);
		_lessions.Add (jiaotonggongju);

		// Keys are exactly the items of daicanting, gongwu, yongdao and jiaotonggongju, the
		// lessons at indices 16 to 19.
		_fenlelixLessions.Add ("rou",new List<string>(){"xigua", "rou", "cao", "mifan"});
		_fenlelixLessions.Add ("zhu",new List<string>(){"zhu", "laohu", "meihualu", "banma"});
		_fenlelixLessions.Add ("fenlelix_jianlong",new List<string>(){"daxiang", "fenlelix_jianlong", "meihualu", "zhu"});
		_fenlelixLessions.Add ("xiniu",new List<string>(){"ma", "huli", "xiniu", "zhu"});
		_fenlelixLessions.Add ("changjinglu",new List<string>(){"daxiang", "huli", "changjinglu", "zhu"});
		_fenlelixLessions.Add ("baozi",new List<string>(){"daxiang", "baozi", "meihualu", "zhu"});
		_fenlelixLessions.Add ("niu",new List<string>(){"xiniu", "huli", "meihualu", "niu"});
		_fenlelixLessions.Add ("meihualu",new List<string>(){"lingyang", "yang", "meihualu", "xiniu"});
		_fenlelixLessions.Add ("yang",new List<string>(){"shizi", "laohu", "yang", "baozi"});
		_fenlelixLessions.Add ("daxiang",new List<string>(){"daxiang", "hema", "xiniu", "zhu"});
		_fenlelixLessions.Add ("haigui",new List<string>(){"haima", "haigui", "haitun", "lanjing"});
		_fenlelixLessions.Add ("haima",new List<string>(){"shuimu", "zhangyu", "haima", "xiaochouyu"});
		_fenlelixLessions.Add ("fufen",new List<string>(){"fufen", "hetun", "shiziyu", "haima"});
		_fenlelixLessions.Add ("haixiang",new List<string>(){"haibao", "haishi", "haixiang", "haigui"});
		_fenlelixLessions.Add ("zhangyu",new List<string>(){"zhangyu", "baofangfu", "ankang", "haima"});
		_fenlelixLessions.Add ("xiaochouyu",new List<string>(){"haima", "xiaochouyu", "zhangyu", "haitun"});
		_fenlelixLessions.Add ("dabaisha",new List<string>(){"dabaisha", "haitun", "lanjing", "fufen"});
		_fenlelixLessions.Add ("haitun",new List<string>(){"lanjing", "dabaisha", "haitun", "haigui"});
		_fenlelixLessions.Add ("shiziyu",new List<string>(){"haigui", "haima", "zhangyu", "shiziyu"});
		_fenlelixLessions.Add ("jianyu",new List<string>(){"lanjing", "jianyu", "haigui", "fufen"});
		_fenlelixLessions.Add ("fanqie",new List<string>(){"fanqie", "huluobo", "lajiao", "pingguo"});
		_fenlelixLessions.Add ("blue_lajiao",new List<string>(){"red_lajiao", "yellow_lajiao", "green_lajiao", "blue_lajiao"});
		_fenlelixLessions.Add ("yumi",new List<string>(){"lajiao", "caomei", "chengzi", "yumi"});
		_fenlelixLessions.Add ("huluobo",new List<string>(){"fanqie", "pingguo", "huluobo", "putao"});
		_fenlelixLessions.Add ("brown_xigua",new List<string>(){"green_xigua", "red_xigua", "brown_xigua", "yellow_xigua"});
		_fenlelixLessions.Add ("putao",new List<string>(){"huluobo", "fanqie", "putao", "lajiao"});
		_fenlelixLessions.Add ("pingguo",new List<string>(){"chengzi", "putao", "xigua", "pingguo"});
		_fenlelixLessions.Add ("chengzi",new List<string>(){"youzi", "juzi", "ningmeng", "chengzi"});
		_fenlelixLessions.Add ("yellow_caomei",new List<string>(){"green_caomei", "pink_caomei", "yellow_caomei", "red_caomei"});
		_fenlelixLessions.Add ("yangtao",new List<string>(){"caomei", "xigua", "pingguo", "yangtao"});
		_fenlelixLessions.Add ("feiji",new List<string>(){"huojian", "feiji", "zhishengfeiji", "chuzuche"});
		_fenlelixLessions.Add ("zhishengfeiji",new List<string>(){"zhishengfeiji", "feiji", "fanchuan", "huoche"});
		_fenlelixLessions.Add ("motuoche",new List<string>(){"zixingche", "motuoche", "chanche", "jiaobanche"});
		_fenlelixLessions.Add ("zixingche",new List<string>(){"motuoche", "zixingche", "xiaojiaoche", "gonggongqiche"});
		_fenlelixLessions.Add ("xiaofangche",new List<string>(){"chanche", "jiuhuche", "xiaofangche", "jingche"});
		_fenlelixLessions.Add ("huoche",new List<string>(){"jiuhuche", "gonggongqiche", "chanche", "huoche"});
		_fenlelixLessions.Add ("yueyeche",new List<string>(){"jingche", "yueyeche", "jiuhuche", "zixingche"});
		_fenlelixLessions.Add ("jiaobanche",new List<string>(){"jiaobanche", "yueyeche", "jiuhuche", "huoche"});
		_fenlelixLessions.Add ("fanchuan",new List<string>(){"fanchuan", "lunchuan", "kuaiting", "junjian"});
		_fenlelixLessions.Add ("kuaiting",new List<string>(){"fanchuan", "lunchuan", "junjian", "kuaiting"});
	}
	/// <summary>
	/// Randoms the lession obj.
	/// </summary>
	/// <returns>The lession obj.</returns>
	public string randomLessionObj ()
	{
		// Passing null skips filtering and picks from the whole selected lesson.
		return randomLessionObj (null);
	}
	/// <summary>
	/// Randoms the lession obj.
	/// </summary>
	/// <returns>The lession obj.</returns>
	/// <param name="without">不包括的次</param>
	public string randomLessionObj (List<string> without)
	{
		// The picked item is returned as is and may repeat across calls; only names in without are
		// skipped.
		string[] objs = _lessions [selectedPosition];
		List<string> objsForUse = new List<string> ();
		if (without != null) {
			for (int i = 0; i < objs.Length; i++) {
				string obj = objs [i];
				if (!without.Contains (obj)) {
					objsForUse.Add (obj);
				}
			}
			// Random.Range with int bounds excludes the maximum. If without removes every item,
			// Count is 0, Range returns 0 and reading index 0 throws, so at least one item must
			// stay allowed.
			int index = UnityEngine.Random.Range (0, objsForUse.Count);
			return objsForUse [index];
		} else {
			int index = UnityEngine.Random.Range (0, objs.Length);
			return objs [index];
		}
	}

	/// <summary>随机地获取并生成所有的Objs
	/// Gets the current lession and random index.获取并生成所有的Objs
	/// </summary>
	/// <returns>The current lession and random index.</returns>
	public List<string> getCurrentLessionAndRandomIndex ()
	{
		// Builds a random order of the whole selected lesson by inserting each item at a random
		// slot of the growing list.
		string[] objs = _lessions [selectedPosition];
		List<string> listForUse = new List<string> ();
		Log.Debug ("lession length--------------->" + objs.Length);
		for (int i = 0; i < objs.Length; i++) {
			string obj = objs [i];
			// The upper bound Count + 1 lets an item go anywhere, including the end. Example: with
			// ["a"] built, "b" gets index 0 or 1, giving ["b","a"] or ["a","b"].
			int index = UnityEngine.Random.Range (0, listForUse.Count + 1);
			listForUse.Insert (index, obj);
		}
		return listForUse;
	}

	private void init(){
		initLession ();
	}

	public void resetStar(){
		// Overwrites every lesson's stars with zero.
		Util.SetString (Constance.LESSIONS_STARLIST, getDefaultStr ());
	}

	public string getDefaultStr(){
		string str = string.Empty;
		// With lessionCount 20 this builds a string of twenty '0' characters. It is also the
		// fallback when nothing has been stored yet.
		for(int i=0;i < lessionCount; i++){
			str += "0";
		}
		return str;
	}

	public int[] getStarList(){
		// Normalising first makes the returned array exactly lessionCount long.
		updateAllStar ();
		string str = Util.GetString (Constance.LESSIONS_STARLIST, getDefaultStr ());
		Debug.Log ("starList:" + str);
		char[] star = str.ToCharArray ();
		int[] cStar = new int[star.Length];
		for(int i =0;i < star.Length; i++){
			// Each character is parsed on its own, so any non-digit character makes int.Parse
			// throw FormatException.
			cStar[i] = int.Parse(star[i] + string.Empty);
		}
		return cStar;
	}

	/// <summary>
	/// 更新10开新添加的值
	/// </summary>
	private void updateAllStar(){
		// Rewrites the stored string only when its length differs from lessionCount, and keeps
		// existing digits in place.
		string BackStr = string.Empty;
		string str = Util.GetString (Constance.LESSIONS_STARLIST, getDefaultStr ());
		char[] star = str.ToCharArray ();
		if (star.Length != lessionCount) {
			if(star.Length < lessionCount){
				for(int i = 0 ; i < star.Length; i++){
					BackStr += star[i];
				}
				// Example: stored "12" with lessionCount 20 becomes "12" followed by 18 zeros; a
				// stored 25-character string is cut to its first 20.
				for(int j = star.Length; j < lessionCount; j++){
					BackStr += "0";
				}
			} else {
				for(int i = 0 ; i < lessionCount; i++){
					BackStr += star[i];
				}
			}
			Util.SetString (Constance.LESSIONS_STARLIST, BackStr);
		}
	}

	/// <summary>
	/// 更新每开的星数
	/// </summary>
	/// <param name="starcount">Starcount.</param>
	public void updateStar(int starcount){
		string str = Util.GetString (Constance.LESSIONS_STARLIST, getDefaultStr ());
		char[] star = str.ToCharArray();
		// Reads the stored string without normalising it, so selectedPosition must fall inside its
		// current length.
		int currentStar = int.Parse (star [selectedPosition] + string.Empty);
		// Stars only go up. Example: stored '2' with starcount 3 becomes '3', while starcount 1
		// leaves it unchanged and nothing is written.
		if(starcount > currentStar){
			str = str.Remove(selectedPosition,1);
			str = str.Insert(selectedPosition,starcount + string.Empty);
			Util.SetString(Constance.LESSIONS_STARLIST,str);
		}
	}
}
