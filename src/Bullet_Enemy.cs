/*
 * Enemy projectile: on start it is pushed once against its up direction and set to be destroyed
 * after DesTime. If it touches a PLANET-tagged collider, it sends its Damage on, spawns FX_HIT and
 * destroys itself. It also has its own Hp, so hits through Damaged can shoot it down early.
 */
using UnityEngine;
using System.Collections;

public class Bullet_Enemy : MonoBehaviour 
{
    public float DesTime;
    public float Speed;
    public int Damage;
    public GameObject FX_HIT;

    /// <summary>
    /// Enemy_Boss_BR.Shot sends each spawned beam a SetHp message carrying Max_Hp divided by
    /// Bim_Persent, which can replace this default.
    /// </summary>
    public double Hp = 10;

    [HideInInspector]
    public bool SIZEUP_BOOL;
    private float SIZEUP = 1f;

    public void SetHp(double sethp_)
    {
        Hp = sethp_;
    }

    void Damaged(double getdam_)
    {
        Hp -= getdam_;
        if (Hp <= 0)
        {
            DesThisOb_With_FX();
        }
    }

    public void SetDamage(int damageget_)
    {
        Damage = damageget_;
    }

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.up * Speed * -1f);
        Destroy(gameObject, DesTime);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PLANET")
        {
            other.gameObject.SendMessage("Damaged", Damage, SendMessageOptions.DontRequireReceiver);
            Instantiate(FX_HIT, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }

    IEnumerator DesThisOb()
    {
        Destroy(this.gameObject);
        return null;
    }

    void DesThisOb_With_FX()
    {
        Instantiate(FX_HIT, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }
}
