// Stand-in for the device web view component (WebViewTest): prints what it is asked to do.
using UnityEngine;

public class WebViewTest : MonoBehaviour
{
	public void DeactivateWebView()
	{
		Host.Log?.WriteLine("WebView: deactivate");
	}
}
