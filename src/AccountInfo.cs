/// <summary>
/// Static, app-wide string fields holding one profile at a time.
/// </summary>
public class AccountInfo  {

	public static string username;
	public static string badyName;
	public static string email; 
	public static string birthday;
	public static string sex ;
	public static string headphoto;
}
