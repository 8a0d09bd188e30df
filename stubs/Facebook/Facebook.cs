// Stand-in for the Facebook SDK (sign-in service): init, log in and out, posts and API calls, printed and answered at once.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }

	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);
}

/// The answer to a request: Error is null on success, Text holds the service's reply.
public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Error { get; private set; }
	public string Text { get; private set; }
	public Texture2D Texture { get; private set; }
}

public static class FB
{
	static int posts;

	public static bool IsLoggedIn { get; private set; }

	/// Completes at once: onInitComplete is called before Init returns.
	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		Host.Log?.WriteLine("FB.Init");
		if (onInitComplete != null) onInitComplete();
	}

	/// Logs in with the given permissions and answers the callback at once.
	public static void Login(string scope, Facebook.FacebookDelegate callback = null)
	{
		Host.Log?.WriteLine("FB.Login: scope \"" + scope + "\"");
		IsLoggedIn = true;
		Answer(callback, new FBResult("{\"logged_in\":true,\"scope\":\"" + scope + "\"}"));
	}

	public static void Logout()
	{
		Host.Log?.WriteLine("FB.Logout");
		IsLoggedIn = false;
	}

	/// Posts a feed story. Logged in, the answer names the new post; logged out, it is an error.
	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
		string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
		string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
		Facebook.FacebookDelegate callback = null)
	{
		Host.Log?.WriteLine(OneLine("FB.Feed: to \"" + toId + "\" link \"" + link + "\" name \"" + linkName
			+ "\" caption \"" + linkCaption + "\" description \"" + linkDescription + "\" picture \"" + picture
			+ "\" media \"" + mediaSource + "\" action \"" + actionName + "\" \"" + actionLink
			+ "\" reference \"" + reference + "\" properties " + (properties == null ? 0 : properties.Count)
			+ (IsLoggedIn ? "" : " (refused: not logged in)")));
		if (!IsLoggedIn)
		{
			Answer(callback, new FBResult(null, "not logged in"));
			return;
		}
		posts++;
		Answer(callback, new FBResult("{\"post_id\":\"100000000000001_" + posts + "\"}"));
	}

	/// A Graph API request; the answer names the query.
	public static void API(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback = null)
	{
		Host.Log?.WriteLine("FB.API: " + method + " \"" + query + "\"");
		Answer(callback, new FBResult("{\"query\":\"" + query + "\",\"method\":\"" + method + "\"}"));
	}

	public static void PublishInstall(Facebook.FacebookDelegate callback = null)
	{
		Host.Log?.WriteLine("FB.PublishInstall");
		Answer(callback, new FBResult("{\"install_published\":true}"));
	}

	static void Answer(Facebook.FacebookDelegate callback, FBResult result)
	{
		if (callback != null) callback(result);
	}

	static string OneLine(string s)
	{
		return s.Replace("\r", "\\r").Replace("\n", "\\n");
	}
}
