/*
 * Homing shot: every physics step, a shot that is not a laser points its velocity, at full Speed,
 * toward the object Turret_Shot.Nearest returns. When nothing is returned, it keeps its last
 * course.
 */
using UnityEngine;

public class Bullet_Home : Bullet_S
{
	public float TopY = 4.5f;
	
	void FixedUpdate()
	{
		if(Laser)
		{
			return;
		}
		GameObject target_ = Turret_Shot.Nearest(transform.position, TopY);
		if(target_ != null)
		{
			GetComponent<Rigidbody2D>().velocity = (target_.transform.position - transform.position).normalized * Speed;
		}
	}
}
