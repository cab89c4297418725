/// <summary>
/// First boss kind; adds a charged-attack flag to the shared boss state.
/// </summary>
public class Boss1 : BossBase
{
    public bool isAtkCharge;
}
