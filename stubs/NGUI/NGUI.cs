// Stand-in for the NGUI UI library (widgets, grid, scroll view, input, camera), written from this project's calls.
using UnityEngine;

// Base of the drawn widgets: tint, alpha and size.
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// No art ships, so a widget keeps the size it has.
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		if (mainTexture != null) { width = mainTexture.width; height = mainTexture.height; }
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

// Lays out its active children in cells, in child order, row by row (or column by column).
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		int x = 0, y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal)
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

// Scrolls by moving its own transform; ResetPosition goes back to where scrolling began.
public class UIScrollView : MonoBehaviour
{
	Vector3 m_Start;
	bool m_HasStart = false;

	void Remember()
	{
		if (!m_HasStart) { m_Start = transform.localPosition; m_HasStart = true; }
	}

	public void ResetPosition()
	{
		Remember();
		transform.localPosition = m_Start;
	}

	public void MoveRelative(Vector3 relative)
	{
		Remember();
		transform.localPosition += relative;
	}
}

public class UIInput : MonoBehaviour
{
	UILabel m_Label;
	string m_Value = "";

	// The label that shows the value: the scene's child label, else a child "label" made for it.
	public UILabel label
	{
		get
		{
			if (m_Label == null) m_Label = GetComponentInChildren<UILabel>();
			if (m_Label == null) m_Label = transform.Find("label").GetComponent<UILabel>();
			return m_Label;
		}
	}

	public string value
	{
		get { return m_Value; }
		set
		{
			m_Value = value ?? "";
			label.text = m_Value;
		}
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	// The touch being handled; the host sets pos when it delivers a touch.
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	static Camera m_Camera;

	public static Camera mainCamera
	{
		get
		{
			if (m_Camera == null) m_Camera = new GameObject("UICamera").AddComponent<Camera>();
			return m_Camera;
		}
	}
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}
}
