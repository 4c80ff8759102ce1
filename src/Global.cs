// Namespace that some files import (CharacterBtnUiInfo.cs TribeInfo.cs TribeUI.cs S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs TribeSelect.cs) and none of them takes a type from.
namespace Global
{
    internal class Marker
    {
    }
}
