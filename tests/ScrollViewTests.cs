using System.Text.RegularExpressions;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// The PRIDALIN scroll view, built as the PRIDALIN example builds it: eight elements 1.5 apart,
/// locked from the sixth on, the example's delegate logging the events. The view's rect spans
/// screen x 243..791, y 398..523; the list starts at x -3.405421 and ends at -8.405421.
public class ScrollViewTests : World
{
	const float Start = -3.405421f, End = -3.405421f - 5f;

	static PRIDALINScrollView Build()
	{
		Scenes.Root = new GameObject("PridalinExample").transform;
		Camera cam = Scenes.Obj("UICamera", new Vector3(0, 0, -10)).AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 5;
		Scenes.UICamera = cam;
		PRIDALINScrollView view = PridalinExample.ScrollView(cam);
		Host.Step();
		return view;
	}

	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

	float X(PRIDALINScrollView view) { return view.AllElements.localPosition.x; }

	void DragUp(string element)
	{
		Vector3 p = Scenes.UICamera.WorldToScreenPoint(Find(element).transform.position);
		Run("drag " + (int)p.x + " " + (int)p.y + " " + (int)p.x + " " + ((int)p.y + 200) + " 4");
	}

	int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }

	[Fact]
	public void DragScrollsTheListEasedAndClampedAndReenablingBouncesBack()
	{
		PRIDALINScrollView view = Build();
		// 60 px left: 60 / 1024 screen widths over 0.2 s, halved: the target moves 1.465 left.
		Run("drag 600 460 540 460 10");
		Assert.InRange(X(view), Start - 1.2f, Start - 0.2f);   // the list eases after it
		Run("wait 1");
		Near(Start - 1.465f, X(view));
		Run("drag 780 460 260 460 10", "wait 1.5");
		Near(End, X(view));
		view.gameObject.SetActive(false);
		view.gameObject.SetActive(true);
		Run("wait 1.5");
		Near(Start, X(view));
		Run("drag 260 460 780 460 10", "wait 0.5");
		Near(Start, X(view));
	}

	[Fact]
	public void BoxViewScrollsOnYBetweenZeroAndItsEnd()
	{
		PRIDALINScrollView view = Build();
		view.currentScrollViewType = PRIDALINScrollView.Type.BOX;
		view.endOfScrollX = 1;
		// A press that does not move scrolls nothing.
		Run("press Element_0", "release Element_0", "wait 1");
		Near(0f, view.AllElements.localPosition.y);
		Run("drag 500 410 500 450 10", "wait 1.5");   // 40 px up: 0.977
		Near(0.977f, view.AllElements.localPosition.y);
		Run("drag 500 410 500 510 10", "wait 1.5");
		Near(1f, view.AllElements.localPosition.y);
		Near(Start, X(view));
		Run("drag 500 510 500 410 10", "wait 1.5");
		Near(0f, view.AllElements.localPosition.y);
	}

	[Fact]
	public void TapOnAnElementSendsItsActionLocksBlockAndDragOutSendsTouchDown()
	{
		PRIDALINScrollView view = Build();
		for (int i = 0; i < 8; i++)
		{
			Assert.Equal(i >= 5, view.ScrollLocks[i].activeSelf);
			Assert.Equal(i < 5, view.ScrollElements[i].collider.enabled);
		}
		Run("tap Element_2", "press Element_1", "release Element_2");
		Assert.Equal(1, Count("scroll view: element 2 tapped"));
		Assert.Equal(0, Count("scroll view: element 1 tapped"));

		// Dragged up out of the rect while the list still moves: nothing; once it has settled: the touch down.
		Run("drag 780 460 300 460 10");
		DragUp("Element_4");
		Assert.Equal(0, Count("dragged out"));
		Run("wait 1.5");
		DragUp("Element_4");
		Assert.Equal(1, Count("scroll view: element 4 dragged out (touch down)"));
		Assert.Equal(1, Count("tapped"));   // the drags tapped nothing

		view.Locks(false);
		Assert.True(view.ScrollElements[7].collider.enabled);
		Assert.False(view.ScrollLocks[7].activeSelf);
	}

	[Fact]
	public void CreationAndForegroundCollidersRefuseAWrongKey()
	{
		PRIDALINScrollView.CreateScrollView("WRONG");
		Assert.Null(GameObject.Find("ScrollView"));
		Assert.Contains("Error: You are not allowed to use CreateScrollView", Log);
		PRIDALINScrollView view = Build();
		view.AddForeGroundColliders("WRONG");
		Assert.Equal(2, view.ForeGround.gameObject.GetComponents<BoxCollider>().Length);
		Assert.Contains("Error: You are not allowed to use AddForeGroundColliders", Log);
	}

	[Fact]
	public void EditorPlatformWithoutTheEditorDllMarksItMissingAndTheViewDoesNotScroll()
	{
		Host.Platform = RuntimePlatform.IPhonePlayer;
		PRIDALINSecurity.CheckPRIDALINEditorMissing();
		Assert.False(PRIDALINSecurity.IsEditorMissing);   // a player platform is not checked
		Host.Platform = RuntimePlatform.WindowsEditor;
		PRIDALINSecurity.CheckPRIDALINEditorMissing();
		Assert.True(PRIDALINSecurity.IsEditorMissing);
		Assert.Contains("Error: PRIDALINEditor Missing.. Basic Functions Deactivated.", Log);
		PRIDALINScrollView view = Build();
		Run("drag 780 460 260 460 10", "wait 1");
		Near(Start, X(view));
		Run("tap Element_2", "press Element_1", "release Element_2");
		Assert.Equal(0, Count("scroll view: element"));
	}
}
