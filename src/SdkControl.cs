/// <summary>
/// Runs a purchase through Billing and, only when Billing reports it paid, calls the matching grant
/// on the Libao instance.
/// </summary>
public class SdkControl
{
    public static void onBilling(int id)
    {
        if (!Billing.Pay(id))
        {
            return;
        }
        Libao libao = Libao.Instance;
        // Product ids map to grants out of order: 2→1, 6→2, 8→3, 9→4, 13→5, 10→6, 11→7; any other
        // id calls nothing.
        switch (id)
        {
            case 2:
                libao.buyLibaoOK1();
                break;
            case 6:
                libao.buyLibaoOK2();
                break;
            case 8:
                libao.buyLibaoOK3();
                break;
            case 9:
                libao.buyLibaoOK4();
                break;
            case 13:
                libao.buyLibaoOK5();
                break;
            case 10:
                libao.buyLibaoOK6();
                break;
            case 11:
                libao.buyLibaoOK7();
                break;
        }
    }
}
