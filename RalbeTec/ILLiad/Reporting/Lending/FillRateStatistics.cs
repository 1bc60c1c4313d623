using System.Data;
using System.Linq;

namespace RalbeTec.ILLiad.Reporting.Lending
{
    public static partial class LendingReports
    {
        /// <summary>
        /// The statuses of lending requests that ended: filled, then unfilled (a property: static
        /// fields of other files may not be set yet when this class's are).
        /// </summary>
        private static object[] Ended => Filled.Concat(Unfilled).ToArray();

        public static FillRateStatisticsReport GenerateFillRateStatisticsReport(FillRateStatisticsRequest request)
        {
            return new FillRateStatisticsReport(Query("SELECT t.RequestType, t.TransactionStatus FROM Transactions t", request)
                .Where("t.TransactionStatus IN ({0}, {1}, {2}, {3})", Ended).Fill());
        }
    }

    public class FillRateStatisticsRequest : LendingRequest
    {
    }

    /// <summary>
    /// Lending requests received in range that were filled or unfilled (see
    /// <see cref="LendingReports"/>); requests still open are left out. See
    /// <see cref="FillRateReport"/>.
    /// </summary>
    public class FillRateStatisticsReport : FillRateReport
    {
        internal FillRateStatisticsReport(DataTable rows)
            : base(rows, LendingReports.Filled)
        {
        }
    }
}
