/*
 * Exercises the library helpers directly, with no game scene needed. An orthographic camera tests
 * timed zooms, screenshots and sharing. Plain objects with ButtonReposition test aspect handling.
 * PlayerPrefsX and the curve decoder are called on literal inputs. Native calls are steered
 * through process environment variables set with libc, and their output files are read back under
 * persistentDataPath.
 */
using System.IO;
using System.Runtime.InteropServices;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// The rest of the PRIDALIN library: zoom, button reposition, social sharing, saved ints, curve files.
public class LibraryTests : World
{
	// The native stand-in reads the process environment, which Environment.SetEnvironmentVariable does not change on Linux.
	[DllImport("libc.so.6")] static extern int setenv(string name, string value, int overwrite);
	[DllImport("libc.so.6")] static extern int unsetenv(string name);

	/// <summary>
	/// Size 5 at z = -10 gives the zoom a known start, and lets a target's x and y be checked while
	/// z stays put.
	/// </summary>
	static Camera OrthoCamera(string name)
	{
		Camera cam = new GameObject(name).AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		cam.orthographic = true;
		cam.orthographicSize = 5;
		return cam;
	}

	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual); }

	/// <summary>
	/// A y scale of 0.5 makes any shrinking show up as a different y.
	/// </summary>
	static GameObject Button(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = new Vector3(1, 0.5f, 0.1f);
		return go;
	}

	[Fact]
	public void ZoomReachesSizeAndPositionAtConstantSpeedThenStops()
	{
		Camera zoom = OrthoCamera("ZoomCamera");
		// Size 5 to 3 in 1 s at constant speed gives 4 at half time. The position also moves
		// halfway, and z stays at -10.
		zoom.DoZoom(3, new Vector3(2, 1, 0), 1f);
		Run("wait 0.5");
		Assert.Equal(4f, zoom.orthographicSize, 2);
		Near(new Vector3(1, 0.5f, -10), zoom.transform.position);
		Run("wait 0.5");
		Assert.Equal(3f, zoom.orthographicSize, 2);
		Near(new Vector3(2, 1, -10), zoom.transform.position);
		Run("step");
		// A size set after the zoom ends stays, which shows the zoom no longer writes to the
		// camera.
		zoom.orthographicSize = 5;
		Run("step 3");
		Assert.Equal(5f, zoom.orthographicSize);
		// A new zoom while the last one's stop is pending runs its whole time.
		zoom.DoZoom(3, new Vector3(2, 1, 0), 1f);
		Run("wait 0.5");
		// The new zoom starts from about 4 and still reaches 1 in its full second.
		zoom.DoZoom(1, new Vector3(2, 1, 0), 1f);
		Run("wait 1");
		Assert.Equal(1f, zoom.orthographicSize, 2);
	}

	[Fact]
	public void ButtonRepositionShiftsForTheAspectAndShrinksOnlyOnNarrowerScreens()
	{
		// 1024 x 768 (4:3) against the ideal 1.5: right anchor shifts 5 * (1.5 - 1.333) right, scale * 0.889.
		GameObject right = Button("Right", new Vector3(5, -3, 0));
		ButtonReposition r = right.AddComponent<ButtonReposition>();
		r.horizontalAnchor = ButtonX.HorizontalAnchor.Right;
		r.DoScaleAccToScreen = true;
		Run("step");
		Assert.Equal(5.8333f, right.transform.position.x, 3);
		Assert.Equal(0.4444f, right.transform.localScale.y, 3);
		// 1920 x 1080 is wider than the ideal: a left anchor shifts 5 * (1.778 - 1.5) right, no shrinking.
		Host.SetScreen(1920, 1080);
		GameObject left = Button("Left", new Vector3(-5, -3, 0));
		ButtonReposition l = left.AddComponent<ButtonReposition>();
		l.horizontalAnchor = ButtonX.HorizontalAnchor.Left;
		l.DoScaleAccToScreen = true;
		Run("step");
		Assert.Equal(-5 + 5 * (1920f / 1080 - 1.5f), left.transform.position.x, 3);
		Assert.Equal(0.5f, left.transform.localScale.y);
		// The right button keeps its first result, so the screen change does not reposition it.
		Assert.Equal(5.8333f, right.transform.position.x, 3);
	}

	[Fact]
	public void SocialSharesAScreenSizedScreenshotThroughTheNativeSide()
	{
		Host.SetScreen(320, 240);
		Camera cam = OrthoCamera("UICamera");
		Texture2D shot = OBMERASocial.TakeScreenShot(cam);
		Assert.Equal(320, shot.width);
		Assert.Equal(240, shot.height);
		// After the capture the camera's target texture and the active render texture are both
		// cleared.
		Assert.Null(cam.targetTexture);
		Assert.Null(RenderTexture.active);

		string file = Path.Combine(Application.persistentDataPath, "screenshot.png");
		// With no album directory set, the image goes under an album folder in persistentDataPath.
		unsetenv("IOS_ALBUM_DIR");
		OBMERASocial.SaveToPhotoAlbum(shot);
		Assert.Equal(shot.EncodeToPNG(), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "album", "screenshot.png")));
		// The "Saved.." message clears itself within 1.6 s.
		Assert.Equal("Saved..", PRIDALINHud.Instance.message.text);
		Run("wait 1.6");
		Assert.Equal("", PRIDALINHud.Instance.message.text);

		File.Delete(file);
		OBMERASocial.SendEmail("My score", "Look at this", shot);
		Assert.Equal(shot.EncodeToPNG(), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "mail", "screenshot.png")));

		Assert.False(OBMERASocial.isTwitterAvailable);
		// Twitter counts as available only on the iPhone platform. Sharing writes the screenshot
		// file first.
		Host.Platform = RuntimePlatform.IPhonePlayer;
		Assert.True(OBMERASocial.isTwitterAvailable);
		File.Delete(file);
		OBMERASocial.ShareTwitter("My screenshot", shot);
		Assert.True(File.Exists(file));

		setenv("IOS_PRODUCT_IDENTIFIER", "com.example.parking", 1);
		try { Assert.Equal("com.example.parking", OBMERASocial.GetProductIdentifier()); }
		finally { unsetenv("IOS_PRODUCT_IDENTIFIER"); }
		// With the variable unset, the product identifier comes back empty.
		Assert.Equal("", OBMERASocial.GetProductIdentifier());
	}

	[Fact]
	public void PlayerPrefsXReadsOnlyReadableInts()
	{
		int v;
		PlayerPrefsX.SetInt("Good", -42);
		Assert.True(PlayerPrefsX.GetInt("Good", out v));
		Assert.Equal(-42, v);
		PlayerPrefs.SetString("Bad", "12abc");
		// A string that only starts with digits does not count as an int. The out value becomes 0,
		// as it does for a missing key.
		Assert.False(PlayerPrefsX.GetInt("Bad", out v));
		Assert.Equal(0, v);
		Assert.False(PlayerPrefsX.GetInt("Missing", out v));
		Assert.Equal(0, v);
	}

	[Fact]
	public void CurveDecoderDropsABadLineWhichThenBecomesAStraightLine()
	{
		// Three lines give the X, Y and Z curves, with keys separated by ';' and four numbers per
		// key. The X line has an unreadable number and one Z key has only three numbers, so both
		// axes are dropped and only Y is kept.
		PRIDALINAnimationCurve curve = "0 0 0 0;0.5 x 1 1;1 1 0 0\r\n0 0 0 0;0.5 0.8 0 0;1 1 0 0\r\n0 0 0;1 1 0 0".DecodePRIDALINCurve();
		Assert.Null(curve.Curve_X);
		Assert.Equal(0.8f, curve.Curve_Y.Evaluate(0.5f), 3);
		Assert.Null(curve.Curve_Z);
		Assert.Contains("Error: PRIDALIN curve: unreadable number: 0 0 0 0;0.5 x 1 1;1 1 0 0", Log);
		Assert.Contains("Error: PRIDALIN curve: a key needs 4 numbers: 0 0 0;1 1 0 0", Log);
		Assert.Null("0 0 0 0".DecodePRIDALINCurve().Curve_Y);   // a missing line leaves its axis missing
		// Correcting turns each missing axis into a straight 0..1 line, so 0.25 maps to 0.25,
		// while Y keeps its decoded key.
		curve.CorrectThePRIDALINCurve();
		Assert.Equal(0.25f, curve.Curve_X.Evaluate(0.25f), 3);
		Assert.Equal(0.25f, curve.Curve_Z.Evaluate(0.25f), 3);
		Assert.Equal(0.8f, curve.Curve_Y.Evaluate(0.5f), 3);
	}
}
