namespace RalbeTec.ILLiad.Reporting.Borrowing
{
    /// <summary>
    /// The Borrowing fill rate statistics report; its page has no generation yet, so it has no
    /// members until a later issue fills it.
    /// </summary>
    public class FillRateStatisticsReport
    {
    }
}
