// Stands in for NGUI: the widgets (UIWidget, UILabel, UISprite, UITexture) and UIAtlas. They keep what
// the game sets (text, sprite name, colour, size) so it can be read back; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	// Sizes come from the atlas in NGUI; there is no atlas art here, so the size stays.
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	public string text = "";
	public int fontSize = 20;
	public Effect effectStyle = Effect.None;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;
	public int spacingX;

	// Nothing is laid out, so no link lies under any point.
	public string GetUrlAtPosition(Vector3 worldPos) { return null; }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISpriteData
{
	public string name;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}
