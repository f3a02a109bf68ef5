/// <summary>
/// The game's switches for the update test server and test CDN.
/// </summary>
public class Global
{
    public static bool isUpdateTest = false;
    public static bool isUpdateTestCDN = false;
}
