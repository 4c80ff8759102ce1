// Namespace that some files import (UITradeScrollView_New.cs) and none of them takes a type from.
namespace MATH_EX
{
    internal class Marker
    {
    }
}
