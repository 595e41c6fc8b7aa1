// Stand-in for NGUI: widgets as plain state (text, colour, alpha, sprite name, fill, slider value)
// and the camera that handled the current UI event.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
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

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UICamera : MonoBehaviour
{
	/// <summary>The camera of the UI event being handled; the host program sets it.</summary>
	public static Camera currentCamera;
}
