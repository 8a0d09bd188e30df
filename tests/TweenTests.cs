/*
 * Tests the PRIDALIN Animation2D tweens, started with the DoAnimate extension on a transform,
 * which takes a target, a mode, a repeat flag, a delay, a curve and a length. CacheAnimation2D
 * fills a pool of TweenController objects, and Controllers counts them in the scene to show that
 * they are reused and not added. Two further tests cover stopping every tween of one transform,
 * and the PRIDALINSecurity editor check, which stops tweens from moving anything.
 */
using System.Collections.Generic;
using System.Reflection;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// The PRIDALIN tweens, on objects made as the PRIDALIN example makes its tween cube.
public class TweenTests : World
{
	/// <summary>
	/// The curve runs from 0 to 1 over 0 to 1 and is symmetric, so halfway in time gives halfway in
	/// value.
	/// </summary>
	static readonly PRIDALINAnimationCurve ease = new PRIDALINAnimationCurve(AnimationCurve.EaseInOut(0, 0, 1, 1));

	static Transform Cube(string name, Vector3 position)
	{
		Transform t = new GameObject(name).transform;
		t.position = position;
		return t;
	}

	static int Controllers { get { return Object.FindObjectsOfType<TweenController>().Length; } }

	/// <summary>
	/// A tolerance of 0 demands an exact match, which is used for the start and end positions,
	/// where no easing error remains.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float within = 0.02f)
	{
		Assert.True((expected - actual).magnitude <= within, "expected " + expected + ", got " + actual);
	}

	[Fact]
	public void DoAnimateReachesItsTargetAfterDelayAndLengthInEachMode()
	{
		Animation2D.CacheAnimation2D(10);
		Transform a = Cube("A", new Vector3(-5, -3, 0)), b = Cube("B", Vector3.zero), c = Cube("C", Vector3.zero);
		// Parenting keeps B's world position, so under a parent at x 10 its local position becomes
		// (-10, 0, 0), and GoTo then tweens that local position.
		b.parent = Cube("Parent", new Vector3(10, 0, 0));
		a.DoAnimate(new Vector3(3, -2, 0), Animation2D.AnimationMode.Position, false, 0.5f, ease, 1f, Vector3.one);
		b.DoAnimate(new Vector3(2, 4, 0), Animation2D.AnimationMode.GoTo, false, 0.5f, ease, 1f, Vector3.one);
		c.DoAnimate(new Vector3(2, 2, 2), Animation2D.AnimationMode.Scale, false, 0.5f, ease, 1f, Vector3.one);
		// At 0.46 s each tween is still inside its 0.5 s delay, so nothing has moved.
		Run("wait 0.46");
		Near(new Vector3(-5, -3, 0), a.position, 0);
		Near(new Vector3(-10, 0, 0), b.localPosition, 0);
		Near(Vector3.one, c.localScale, 0);
		Run("wait 0.54");   // halfway along the curve
		// Halfway through: A is at ((-5 + 3) / 2, (-3 - 2) / 2) = (-1, -2.5), B is at (-4, 2) and
		// C's scale is 1.5.
		Near(new Vector3(-1, -2.5f, 0), a.position, 0.05f);
		Near(new Vector3(-4, 2, 0), b.localPosition, 0.1f);
		Near(new Vector3(1.5f, 1.5f, 1.5f), c.localScale, 0.05f);
		// At 1.52 s the 0.5 s delay plus the 1 s length has passed, so every tween rests exactly
		// on its target.
		Run("wait 0.52");
		Near(new Vector3(3, -2, 0), a.position, 0);
		Near(new Vector3(2, 4, 0), b.localPosition, 0);
		Near(new Vector3(2, 2, 2), c.localScale, 0);
	}

	[Fact]
	public void RepeatGoesBackAndForthBetweenStartAndTarget()
	{
		Transform a = Cube("A", Vector3.zero);
		// With a linear curve, x is proportional to elapsed time within each one-second leg.
		a.DoAnimate(new Vector3(4, 0, 0), Animation2D.AnimationMode.Position, true, 0f, new PRIDALINAnimationCurve(AnimationCurve.Linear(0, 0, 1, 1)), 1f, Vector3.one);
		float[] at = new float[7];
		for (int i = 0; i < 7; i++) { Run("wait 0.5"); at[i] = a.position.x; }
		// 0.5 s: 2 going out; 1 s: 4; 1.5 s: 2 coming back; 2 s: 0; then out again.
		float[] expected = { 2, 4, 2, 0, 2, 4, 2 };
		// The 0.25 margin absorbs frame-step timing at each sample.
		for (int i = 0; i < 7; i++) Assert.InRange(at[i], expected[i] - 0.25f, expected[i] + 0.25f);
	}

	[Fact]
	public void ControllersArePooledOnceAndReusedAndTheShippedCurveIsLoaded()
	{
		Animation2D.CacheAnimation2D(50);
		Animation2D.CacheAnimation2D(5);
		// The first call asks for 50 and gets 30. The second call adds none.
		Assert.Equal(30, Controllers);   // capped at 30, only the first call counts
		Assert.DoesNotContain("Error", Log);
		// Reflection reads the private static curve table to check that the EaseInOut entry has Z
		// keys with the values 0, 0.5 and 1.
		var curves = (Dictionary<string, PRIDALINAnimationCurve>)typeof(Animation2D).GetField("predefinedCurves", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal(new[] { 0f, 0.5f, 1f }, System.Array.ConvertAll(curves["EaseInOut"].Curve_Z.keys, k => k.value));

		Transform[] cubes = new Transform[30];
		for (int i = 0; i < 30; i++)
		{
			cubes[i] = Cube("Cube_" + i, Vector3.zero);
			// Thirty tweens at once use every pooled controller.
			cubes[i].DoAnimate(Vector3.one, Animation2D.AnimationMode.Position, false, 0f, ease, 0.1f, Vector3.one);
		}
		Run("wait 0.2");
		for (int i = 0; i < 30; i++)
		{
			Near(Vector3.one, cubes[i].position, 0);
			// Starting thirty more tweens after the first ones finish has to reuse the same
			// controllers, since the count is still 30 afterwards.
			cubes[i].DoAnimate(Vector3.zero, Animation2D.AnimationMode.Position, false, 0f, ease, 0.1f, Vector3.one);
		}
		Run("wait 0.2");
		Near(Vector3.zero, cubes[29].position, 0);
		Assert.Equal(30, Controllers);
	}

	[Fact]
	public void StopAndRemoveAllAnimationsStopsEveryTweenOfTheTransformOnly()
	{
		Transform a = Cube("A", Vector3.zero), b = Cube("B", Vector3.zero), c = Cube("C", Vector3.zero);
		a.DoAnimate(new Vector3(4, 0, 0), Animation2D.AnimationMode.Position, true, 0f, ease, 1f, Vector3.one);
		a.DoAnimate(new Vector3(3, 3, 3), Animation2D.AnimationMode.Scale, true, 0f, ease, 1f, Vector3.one);
		b.DoAnimate(new Vector3(4, 0, 0), Animation2D.AnimationMode.Position, true, 0f, ease, 1f, Vector3.one);
		c.DoAnimate(new Vector3(4, 0, 0), Animation2D.AnimationMode.Position, false, 0.5f, ease, 1f, Vector3.one);
		Run("wait 0.3");
		a.StopAndRemoveAllAnimations();
		// A tween stopped during its delay never starts, so C stays at the origin.
		c.StopAndRemoveAllAnimations();   // still in its delay
		Vector3 position = a.position, scale = a.localScale, other = b.position;
		Run("wait 0.3");
		Assert.Equal(position, a.position);
		Assert.Equal(scale, a.localScale);
		// B's repeating tween keeps running, so the stop affects only the transform it was called
		// on.
		Assert.NotEqual(other, b.position);
		Run("wait 1");
		Assert.Equal(Vector3.zero, c.position);
	}

	[Fact]
	public void TweenDoesNothingBehindTheEditorCheck()
	{
		Host.Platform = RuntimePlatform.OSXEditor;
		// On an editor platform the check marks the editor as missing, and DoAnimate then leaves
		// the cube where it was.
		PRIDALINSecurity.CheckPRIDALINEditorMissing();
		Transform a = Cube("A", Vector3.zero);
		a.DoAnimate(new Vector3(4, 0, 0), Animation2D.AnimationMode.Position, false, 0f, ease, 0.2f, Vector3.one);
		Run("wait 0.5");
		Assert.Equal(Vector3.zero, a.position);
	}
}
