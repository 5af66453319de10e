// Stand-in for 2D Toolkit (tk2d), which no registry serves: only the members that the game scripts
// call. A sprite comes with its renderer and four-corner quad mesh, a text mesh with its renderer;
// nothing is drawn.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public string SpriteName { get; private set; }

	public void SetSprite(string name)
	{
		SpriteName = name;
	}

	private void Awake()
	{
		gameObject.AddComponent<Renderer>();
		gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh { uv = new Vector2[4] };
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; }
	public Vector3 scale { get; set; } = new Vector3(1f, 1f, 1f);

	private void Awake()
	{
		gameObject.AddComponent<Renderer>();
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	/// <summary>
	/// A tap on the item.
	/// </summary>
	public void Click()
	{
		if (OnClick != null)
			OnClick();
	}
}

public class tk2dUIToggleButton : MonoBehaviour
{
	public bool IsOn { get; set; }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public float PageSize { get; set; }
	public float ContentLength { get; set; }
}
