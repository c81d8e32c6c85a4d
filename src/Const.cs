/// <summary>
/// Message names shared by senders and listeners; each value must match the literal string a
/// listener registers, such as "targetFound".
/// </summary>
public class Const {


	/// <summary>
	/// 通知返回识别图片的名字
	/// </summary>
	public const string TARGETFOUND = "targetFound";
}
