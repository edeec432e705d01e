namespace NfeLib
{
    /// <summary>
    /// The direction of the invoice: In is an entry (tpNF 0), Out an exit (tpNF 1).
    /// </summary>
    public enum EnumNFType
    {
        In,
        Out
    }
}
