// Namespace that some files import (UITradeScrollView.cs UISkillScrollView.cs UIShopScrollView_New.cs UIShopScrollView.cs) and none of them takes a type from.
namespace GlobalDefine
{
    internal class Marker
    {
    }
}
