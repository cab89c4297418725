// Plain stand-in for the app store's billing service. It answers unpaid; only a test's own call sets Paid.
public static class Billing
{
    public static bool Paid;

    public static bool Pay(int productId)
    {
        return Paid;
    }
}
