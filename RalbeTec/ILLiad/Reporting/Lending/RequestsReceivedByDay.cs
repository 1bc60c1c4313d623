namespace RalbeTec.ILLiad.Reporting.Lending
{
    public class RequestsReceivedByDayRequest : LendingRequest
    {
    }

    /// <summary>
    /// Lending requests received (by CreationDate) per day of the range, days without requests
    /// included: "Date" (DateTime), then <see cref="ArticleLoanReport"/>'s counts and series.
    /// </summary>
    public class RequestsReceivedByDayReport : ArticleLoanReport
    {
        internal RequestsReceivedByDayReport(RequestsReceivedByDayRequest request)
            : base(LendingReports.CountByDay(LendingReports.Query("SELECT t.RequestType, t.CreationDate FROM Transactions t", request).Fill(), request))
        {
        }
    }
}
