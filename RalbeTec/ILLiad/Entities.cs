namespace RalbeTec.ILLiad.Entities
{
    /// <summary>
    /// The values stored in Transactions.RequestType.
    /// </summary>
    public static class RequestTypes
    {
        public const string Article = "Article";
        public const string Loan = "Loan";
    }

    /// <summary>
    /// The values stored in Transactions.ProcessType.
    /// </summary>
    public static class ProcessTypes
    {
        public const string Borrowing = "Borrowing";
        public const string Lending = "Lending";
        public const string DocumentDelivery = "DocumentDelivery";
    }
}
