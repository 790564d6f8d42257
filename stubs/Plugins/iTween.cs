// Stand-in for the iTween animation plugin (iTween, iTweenEvent): moves, fades and punches applied over game time.
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Fade, PunchScale }

	Kind mKind;
	Vector3 mFrom, mTo;
	float mTime, mElapsed;
	bool mStarted;

	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, Kind.Move, position, time); }
	public static void FadeTo(GameObject target, float alpha, float time) { Launch(target, Kind.Fade, new Vector3(alpha, 0f, 0f), time); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { Launch(target, Kind.PunchScale, amount, time); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Object.DestroyImmediate(tween);
	}

	static void Launch(GameObject target, Kind kind, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mTo = to;
		tween.mTime = time;
	}

	void Update()
	{
		if (!mStarted)
		{
			mStarted = true;
			if (mKind == Kind.Move) mFrom = transform.position;
			else if (mKind == Kind.PunchScale) mFrom = transform.localScale;
			else if (guiTexture != null) mFrom = new Vector3(guiTexture.color.a, 0f, 0f);
		}
		mElapsed += Time.deltaTime;
		// Progress is linear here, while iTween's default ease is out-expo, so motion differs in
		// shape though it ends at the same time.
		float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		switch (mKind)
		{
		case Kind.Move:
			transform.position = Vector3.Lerp(mFrom, mTo, t);
			break;
		case Kind.PunchScale:
			transform.localScale = mFrom + mTo * (Mathf.Sin(t * Mathf.PI * 6f) * (1f - t));
			break;
		case Kind.Fade:
			// Only a GUITexture is faded, while iTween also fades renderers' materials and
			// GUIText.
			if (guiTexture != null)
			{
				Color c = guiTexture.color;
				c.a = Mathf.Lerp(mFrom.x, mTo.x, t);
				guiTexture.color = c;
			}
			break;
		}
		if (t >= 1f) Destroy(this);
	}
}

// The tween set on the object in the editor is not described here, so Play has nothing to run.
public class iTweenEvent : MonoBehaviour
{
	public void Play()
	{
	}
}
