namespace GlobalEnumList
{
    /// <summary>
    /// Item type-2 values of the items that are not worn; 29 is a costume.
    /// </summary>
    public static class ITEM_TRADING_CATEGORY
    {
        public const int POTION = 1;
        public const int SCROLL = 2;
        public const int FOOD = 3;
        public const int BOX = 4;
        public const int TICKET = 5;
        public const int MATERIAL = 23;
        public const int WHETSTONE = 24;
        public const int RUNESTONE = 25;
        public const int VARIANCE = 26;
        public const int REINFORCE = 27;
        public const int BLESS = 28;
        public const int COSTUME = 29;
    }
}
