// The prefabs of travel: the map menu with its world map and zone description, and the channel list.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterTravel()
	{
		// The map menu: the zone's map, and the world map with a button per field zone (named by its
		// number, as WorldMapPortal reads it) and the description of the zone picked, which points back
		// at the world map it dims.
		UIPrefab("UIMap", () =>
		{
			GameObject go = Make("UIMap", typeof(UIPanel), typeof(UIMap));
			UIMap ui = go.GetComponent<UIMap>();
			ui.WorldMapInfo = Child(go, "WorldMap", typeof(WorldMapPortal)).GetComponent<WorldMapPortal>();
			for (int z = 1; z <= 40; z++)
				Child(ui.WorldMapInfo.gameObject, z.ToString(), typeof(UIButton));
			ui.WorldMapInfo.MapDescription = Child(ui.WorldMapInfo.gameObject, "MapDescription", typeof(UIMapDescription)).GetComponent<UIMapDescription>();
			ui.WorldMapInfo.MapDescription.WorldMapPortal = ui.WorldMapInfo;
			return go;
		});
		// The top bar the map shows with the world map.
		UIPrefab("TopMenu", () => Make("TopMenu", typeof(UIPanel), typeof(UITopMenu)));
		// A minimap picture per map index (0..25), the player and portal markers, a marker per party member.
		EngineHost.SetArrayLength(typeof(UIMap), "MinimapTextures", 26);
		EngineHost.SetArrayLength(typeof(UIMap), "PointSpr", 10);
		EngineHost.SetArrayLength(typeof(UIMap), "partyMemberPointSpr", 5);
		// A cover per field zone, named by its number; a zone picture per texture index (0..24).
		EngineHost.SetArrayLength(typeof(WorldMapPortal), "CoverMaps", 40);
		EngineHost.SetArrayLength(typeof(UIMapDescription), "mapTextures", 25);
		// The premium dungeon tooltip's two check marks (date, time).
		EngineHost.SetArrayLength(typeof(UIToolTip), "_checkIconSpr", 2);
		// The channel list: channels 1 to 5 and the peace channel.
		EngineHost.SetArrayLength(typeof(UIInGameMiniMap), "ChannelSet", 6);
	}
}
