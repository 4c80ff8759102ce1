namespace GlobalEnumList
{
    /// <summary>
    /// Whether a popup item shows its price before or after a discount.
    /// </summary>
    public enum E_SALE_TYPE
    {
    }
}
