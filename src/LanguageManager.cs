using UnityEngine;

/// <summary>
/// Lazy singleton holding the Chinese quiz prompt strings. The fields are public and writable, so a
/// change made through Instance is seen by every caller.
/// </summary>
public class LanguageManager
{
	private static LanguageManager _instace;

	/// <summary>
	/// 哪一个武器是刘备的呢？
	/// </summary>
	public string whichWeapon = "哪一个武器是刘备的呢？";

	/// <summary>
	/// 哪一个食物是解渴的呢？
	/// </summary>
	public string whichWater = "哪一个食物是解渴的呢？";

	/// <summary>
	/// 把对应的物品拖动到一起。
	/// </summary>
	public string bookOneDrag = "把对应的物品拖动到一起。";

	/// <summary>
	/// 你选择谁跟关羽对战？
	/// </summary>
	public string fightWho = "你选择谁跟关羽对战？";

	/// <summary>
	/// 把他们找到的物品拖动到一起吧！
	/// </summary>
	public string book2_1 = "把他们找到的物品拖动到一起吧！";

	/// <summary>
	/// 找到缺失的那块拼图吧！
	/// </summary>
	public string book2_2 = "找到缺失的那块拼图吧！";

	/// <summary>
	/// 把反义词和对应的图片拖动到一起。
	/// </summary>
	public string book2_3 = "把反义词和对应的图片拖动到一起。";

	/// <summary>
	/// 找出缺少的那块积木。
	/// </summary>
	public string book2_4 = "找出缺少的那块积木。";

	/// <summary>
	/// 拖动漫画到对应的顺序数字。
	/// </summary>
	public string book3_1 = "拖动漫画到对应的顺序数字。";

	/// <summary>
	/// 帮助曹操找到正确的灭火工具。
	/// </summary>
	public string book3_2 = "帮助曹操找到正确的灭火工具。";

	/// <summary>
	/// 书上的剪影是哪一个物品呢？
	/// </summary>
	public string book3_3 = "书上的剪影是哪一个物品呢？";

	/// <summary>
	/// 请找到正确的河渠拼图。
	/// </summary>
	public string book3_4 = "请找到正确的河渠拼图。";

	/// <summary>
	/// 找出能够点火的物品吧！
	/// </summary>
	public string book4_1 = "找出能够点火的物品吧！";

	/// <summary>
	/// 橙子有多少个？点击数字吧！
	/// </summary>
	public string book4_2 = "橙子有多少个？点击数字吧！";

	/// <summary>
	/// 把小动物拖动到正确的栖息地吧！
	/// </summary>
	public string book4_3 = "把小动物拖动到正确的栖息地吧！";

	/// <summary>
	/// 把鼓拖动给吕布吧！
	/// </summary>
	public string book4_4 = "把鼓拖动给吕布吧！";

	/// <summary>
	/// Created on first access with plain field initialisers. No Unity object is involved, so it
	/// can be used before any scene object exists.
	/// </summary>
	public static LanguageManager Instance
	{
		get
		{
			if (_instace == null)
			{
				_instace = new LanguageManager();
			}
			return _instace;
		}
	}
}
