namespace GlobalEnumList
{
    /// <summary>
    /// Equip position of an item (equip info 2 of the item data); NONE for a slot with no
    /// position.
    /// </summary>
    public static class E_ITEM_EQUIP_POSITION
    {
        public const int ITEM_EQUIP_NONE = 0;
        public const int ITEM_EQUIP_WEAPON = 2;
        public const int ITEM_EQUIP_ARMOR = 3;
        public const int ITEM_EQUIP_SHOSE = 4;
        public const int ITEM_EQUIP_GLOVE = 5;
        public const int ITEM_EQUIP_HEADGEAR = 6;
        public const int ITEM_ACCESSORY_NECK = 7;
        public const int ITEM_ACCESSORY_RING = 9;
        public const int ITEM_EQUIP_RUNE_0 = 10;
        public const int ITEM_EQUIP_RUNE_3 = 13;
    }
}
