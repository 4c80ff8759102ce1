// Stands in for the VoxelBusters plug-in: the game only imports its namespaces, so each holds one empty class.
namespace VoxelBusters.Utility { internal class UtilityStandIn { } }
namespace VoxelBusters.Serialization { internal class SerializationStandIn { } }
namespace VoxelBusters.NativePlugins { internal class NativePluginsStandIn { } }
