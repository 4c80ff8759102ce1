// Stands in for the WebView plug-in (WebViewObject): there is no browser; it keeps the URL it was asked
// to show and whether it is visible.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public bool visibility;

	// No page runs, so the callback never receives a message.
	public void Init(Action<string> cb, bool transparent = false) { }

	public void LoadURL(string url) { this.url = url; }

	public void SetVisibility(bool aFlag) { visibility = aFlag; }

	public void SetMargins(int left, int top, int right, int bottom) { }
}
