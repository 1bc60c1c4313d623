namespace RalbeTec
{
    /// <summary>
    /// The products the library serves; the web client sets the one it reports on.
    /// </summary>
    public enum Product
    {
        ILLiad
    }
}
