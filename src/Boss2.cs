/// <summary>
/// Second boss kind; adds a movement flag that starts true.
/// </summary>
public class Boss2 : BossBase
{
    public bool move = true;
}
