// Stand-in for iTween (tween library), replacement for ShakePosition/Stop: shakes a GameObject's local position and puts it back.
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	static readonly List<iTweenShake> shakes = new List<iTweenShake>();

	/// Shakes target's localPosition randomly within ±amount (per axis) for time seconds of scaled
	/// time, then puts it back. A second shake of the same object restarts the running one.
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		if (target == null) return;
		iTweenShake shake = target.GetComponent<iTweenShake>();
		if (shake == null || !shake.running)
		{
			shake = target.AddComponent<iTweenShake>();
			shakes.Add(shake);
		}
		shake.Begin(amount, time);
	}

	/// Ends every shake: each shaken object is put back and its shake removed.
	public static void Stop()
	{
		foreach (iTweenShake shake in shakes.ToArray())
		{
			if (shake != null && shake.running) shake.End();
		}
		shakes.Clear();
	}

	internal static void Forget(iTweenShake shake)
	{
		shakes.Remove(shake);
	}
}

/// The component iTween.ShakePosition adds to the shaken object; it removes itself when done.
public class iTweenShake : MonoBehaviour
{
	static readonly System.Random random = new System.Random();

	internal bool running;
	Vector3 amount;
	float duration;
	float elapsed;
	Vector3 offset;      // the offset this shake has added to localPosition
	Vector3 lastSet;     // the localPosition this shake last set

	internal void Begin(Vector3 shakeAmount, float time)
	{
		if (!running)
		{
			offset = Vector3.zero;
			lastSet = transform.localPosition;
		}
		running = true;
		amount = shakeAmount;
		duration = time;
		elapsed = 0f;
	}

	void Update()
	{
		if (!running) return;
		elapsed += Time.deltaTime;
		Vector3 rest = RestPosition();
		if (elapsed >= duration)
		{
			End();
			return;
		}
		offset = new Vector3(Spread(amount.x), Spread(amount.y), Spread(amount.z));
		lastSet = rest + offset;
		transform.localPosition = lastSet;
	}

	// Where the object rests without the shake. If something else has placed the object since the
	// last shake step, that placement is taken as its resting position.
	Vector3 RestPosition()
	{
		Vector3 now = transform.localPosition;
		return now == lastSet ? now - offset : now;
	}

	internal void End()
	{
		if (!running) return;
		running = false;
		transform.localPosition = RestPosition();
		offset = Vector3.zero;
		iTween.Forget(this);
		Destroy(this);
	}

	void OnDestroy()
	{
		iTween.Forget(this);
	}

	static float Spread(float a)
	{
		return (float)(random.NextDouble() * 2.0 - 1.0) * a;
	}
}
