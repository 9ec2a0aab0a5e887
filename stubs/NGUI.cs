// Stand-in for the NGUI library, which no registry serves: the widgets, the checkbox, the camera's
// hover and the scale tween that the scripts use, working as NGUI's documentation describes them.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UICheckbox : MonoBehaviour {
	public bool isChecked = true;
}

public class UICamera : MonoBehaviour {
	// The object under the pointer, as the host says.
	public static GameObject hoveredObject;

	public static bool IsHighlighted(GameObject go) {
		return hoveredObject != null && hoveredObject == go;
	}
}

public class UITweener : MonoBehaviour {
	public enum Method { Linear, EaseInOut }

	public Method method;
	public float duration;
	protected float elapsed;
}

public class TweenScale : UITweener {
	Vector3 from, to;

	public Vector3 scale {
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	// Adds or reuses the object's tween and brings its scale to scale over duration.
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) {
		TweenScale tween = go.GetComponent<TweenScale>();
		if (tween == null) tween = go.AddComponent<TweenScale>();
		tween.from = tween.scale;
		tween.to = scale;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float f = duration > 0 && elapsed < duration ? elapsed / duration : 1;
		if (method == Method.EaseInOut) f = f * f * (3 - 2 * f);
		scale = from + (to - from) * f;
		if (f >= 1) enabled = false;
	}
}
