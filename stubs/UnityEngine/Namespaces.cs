// Stand-in for Unity: namespaces the game's files import without using anything from them.
namespace UnityEngine.UI
{
	internal class NamespaceUI { }
}

namespace UnityEngine.EventSystems
{
	internal class NamespaceEventSystems { }
}

namespace UnityEditor
{
	internal class NamespaceEditor { }
}
