using UnityEngine;

/// <summary>
/// A number on a label: a floating one rises and vanishes, a fixed one (the boss timer) stays.
/// </summary>
public class Text_Data : MonoBehaviour
{
	public UILabel Label_Text;
	public bool Floating = true;
	public float UpSpeed = 1f;
	public float DesTime = 0.8f;
	
	public void SetTextData(int numb_)
	{
		Label_Text.text = DataBaseScript.instance.Get_String_Number_Gold(numb_);
	}
	
	void Start()
	{
		if(Floating)
		{
			Destroy(gameObject, DesTime);
		}
	}
	
	void Update()
	{
		if(Floating)
		{
			transform.Translate(Vector3.up * UpSpeed * Time.deltaTime, Space.World);
		}
	}
}
