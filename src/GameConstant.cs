/// <summary>
/// Values the scripts share across scenes. level_slct is 1-based; total_cash holds each level's
/// reward in coins.
/// </summary>
public class GameConstant
{
    public static int car_slct;
    public static int color_int;
    public static int ring_count;
    public static bool speed_bool;
    public static int level_slct = 1;
    public static int[] total_cash = { 500, 750, 1000, 1250, 1500 };
}
