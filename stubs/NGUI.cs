// Plain stand-in for NGUI (not NGUI's code): the widgets and tweens the game's scripts touch,
// holding their state so the host can show it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = new Color(1, 1, 1);
	public string normalSprite = string.Empty;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;

	/// <summary>Lays the active children out in one column, in order.</summary>
	public void Reposition()
	{
		int row = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
				child.localPosition = new Vector3(0, -cellHeight * row++, 0);
		}
	}
}

public class UITweener : MonoBehaviour
{
	public bool playing;

	public void ResetToBeginning() { playing = false; }
	public void Play(bool forward) { playing = true; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
}

public class TweenScale : UITweener
{
	public Vector3 from, to;
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
}
