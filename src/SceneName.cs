/// <summary>
/// Holds scene name strings as static fields, so callers can refer to a scene through a member
/// instead of repeating its literal. The fields are public and not readonly, so any code can
/// reassign them at run time; until then each holds the literal assigned here.
/// </summary>
public class SceneName {

	public static string Main = "main";
	public static string AR = "AR";
	public static string Eat = "cceat";
	public static string Paopao = "paopao";
	public static string Dial = "dial";
	public static string ARleYuan = "arleyuan";
	public static string Fenlelix = "Coloring3D";
	public static string Recognition = "recognition";
	public static string MagicDinosaur = "magicDinosaur";
	public static string MagicFruitsEnglish = "MagicFruitsEnglish";
	public static string PriroTra = "PriroTra";
	public static string RainDrop = "RainDrop";
	public static string GalsaRio = "GalsaRio";
	public static string ThreeCountry = "ThreeCountry";
	public static string QiTianZhen = "QiTianZhen";
	public static string CloudAR="CloudAR";
	public static string BarCodeScanner="BarCodeScanner";
	public static string BookShelft="bookShelf";
	public static string DownLoad = "download";
	public static string Loading = "loading";
	public static string Splash = "splash";
	public static string Mall = "Mall";
	public static string Empty = "empty";
}
