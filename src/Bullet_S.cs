using UnityEngine;

/// <summary>
/// Passive shot of the main ship. A laser stays where it is (parented to the player) and hits what
/// it overlaps; other shots fly and are used up by their first hit.
/// </summary>
public class Bullet_S : MonoBehaviour
{
	public bool Laser;
	public float Speed = 6f;
	public float DesTime = 2f;
	
	protected double Damage;
	private bool Used;
	
	public void SetDamage(double damage_)
	{
		Damage = damage_;
	}
	
	public void SetDamage_Skill(double damage_)
	{
		Damage = damage_;
	}
	
	public void Set_Sizeup(float size_)
	{
		transform.localScale = transform.localScale * size_;
	}
	
	void Start()
	{
		if(!Laser)
		{
			GetComponent<Rigidbody2D>().velocity = Vector2.up * Speed;
		}
		Destroy(gameObject, DesTime);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Destroy waits for the end of the frame, so a used shot must not hit a second enemy.
		if(other.tag == "ENEMY" && !Used)
		{
			other.gameObject.SendMessage("Damaged", Damage, SendMessageOptions.DontRequireReceiver);
			if(!Laser)
			{
				Used = true;
				Destroy(gameObject);
			}
		}
	}
}
