// Namespace that some files import (UIGuildCreateIconScrollView.cs UICharacterItemScrollView_new.cs UIChatScrollView.cs) and none of them takes a type from.
namespace netty
{
    internal class Marker
    {
    }
}
