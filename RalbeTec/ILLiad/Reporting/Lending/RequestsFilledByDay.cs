namespace RalbeTec.ILLiad.Reporting.Lending
{
    public class RequestsFilledByDayRequest : LendingRequest
    {
    }

    /// <summary>
    /// Lending requests filled per day of the range: each Tracking entry changing a request to
    /// 'Shipped' counts on its day, whenever the request was received. Days without shipments
    /// included. "Date" (DateTime), then <see cref="ArticleLoanReport"/>'s counts and series.
    /// </summary>
    public class RequestsFilledByDayReport : ArticleLoanReport
    {
        internal RequestsFilledByDayReport(RequestsFilledByDayRequest request)
            : base(LendingReports.CountByDay(
                LendingReports.Query("SELECT t.RequestType, k.DateTime FROM Transactions t JOIN Tracking k ON k.TransactionNumber = t.TransactionNumber", request, "k.DateTime")
                    .Where("k.ChangedTo = {0}", LendingReports.Filled[0])
                    .Fill(),
                request))
        {
        }
    }
}
