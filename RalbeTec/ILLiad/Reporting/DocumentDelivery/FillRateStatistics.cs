namespace RalbeTec.ILLiad.Reporting.DocumentDelivery
{
    /// <summary>
    /// Fill rates of document delivery requests. The page only declares a field of this type so
    /// far; its generator comes with the page's report.
    /// </summary>
    public class FillRateStatisticsReport
    {
    }
}
