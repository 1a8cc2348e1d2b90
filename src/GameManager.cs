/// <summary>
/// Ad counters kept for the whole run, across scene loads, without a scene object.
/// </summary>
public class GameManager
{
    public static GameManager Instance = new GameManager();

    public int AdsCount;
    public int AdLimit;
    public int VideoAds_Count;
}
