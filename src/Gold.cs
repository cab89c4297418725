/// <summary>
/// Sets the gold total outright; callers pass the new total.
/// </summary>
public class Gold
{
    public static void setGold(int num)
    {
        GameData.gold = num;
    }
}
