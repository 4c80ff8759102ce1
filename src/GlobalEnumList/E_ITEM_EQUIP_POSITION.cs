namespace GlobalEnumList
{
    /// <summary>
    /// Equip position of an item (equip info 2 of the item data); NONE for a slot with no
    /// position. Each is the equip info 2 that UIEquiment_new sends to the slot of the same name
    /// in MENU_EQUIP_SLOT (9 weapon to 5, 3 to 1, 4 to 2, 5 to 4, 7 to 6, 2 to 3, 6 to 8, 15 to 9,
    /// and 10, the pet, to 0).
    /// </summary>
    public static class E_ITEM_EQUIP_POSITION
    {
        public const int ITEM_EQUIP_NONE = 0;
        public const int ITEM_EQUIP_WEAPON = 9;
        public const int ITEM_EQUIP_ARMOR = 3;
        public const int ITEM_EQUIP_SHOSE = 4;
        public const int ITEM_EQUIP_GLOVE = 5;
        public const int ITEM_EQUIP_HEADGEAR = 7;
        public const int ITEM_ACCESSORY_NECK = 2;
        public const int ITEM_ACCESSORY_RING = 6;
        public const int ITEM_EQUIP_RUNE_0 = 10;
        public const int ITEM_EQUIP_RUNE_3 = 15;
    }
}
