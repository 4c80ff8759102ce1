// Namespace that some files import (UIShop_BuyInfo.cs UIShop_Gold.cs) and none of them takes a type from.
namespace Stores
{
    internal class Marker
    {
    }
}
