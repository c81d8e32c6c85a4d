
/// <summary>
/// Lower-case hex MD5 of a string, as the server's signatures are made; Hash computes it.
/// </summary>
public class CustomMD5
{
    public static string GetMD5Lower(string input)
    {
        return Hash.GetMd5Hash(input);
    }
}
