/// <summary>
/// Sets the diamond total outright; callers pass the new total, not a change.
/// </summary>
public class Diamond
{
    public static void setDiamond(int num)
    {
        GameData.diamond = num;
    }
}
