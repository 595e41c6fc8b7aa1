/*
 * Drives a boss that only descends, showing one of several sprites, until it is killed or reaches
 * a PLANET-tagged collider. SetLv sets Hp from the level and enables Update and Damaged through
 * visible_this. SetEnemyOb chooses which sprite is shown and flashed on hits. When Damaged brings
 * Hp to zero, Death_This swaps OB_ACTIVE for OB_DEATH, reports the kill and drops gems.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Boss_Planet : MonoBehaviour
{
    public SpriteRenderer[] ThisSprite;

    public GameObject OB_ACTIVE;
    public GameObject OB_DEATH;

    public int Lv;

    public int nowboss_index = 1;

    public int Default_Hp = 50;
    public double Hp;
    [HideInInspector]
    public double Max_Hp;
    public float Speed_Move;
    public int Drop_Redgemnumb_;

    private bool end_hit;
    private bool visible_this;

    public GameObject EF_SKILL2;

    void Start()
    {
    }

    public void Set_RedGem(int dropredgem_)
    {
        Drop_Redgemnumb_ = dropredgem_;
    }

    public void SetLv(int GetLv_)//레벨 셋팅( 게임매납쪽에서 레벨을쎄팅해줍니다 )
    {
        Lv = GetLv_;
        SetEnemyData();
    }

    public void SetEnemyOb(int boss_index_)
    {
        nowboss_index = boss_index_;
        for (int i = 0; i < ThisSprite.Length; i++)
        {
            ThisSprite[i].gameObject.SetActive(false);
        }

        // Every sprite is hidden first so only the chosen one shows. boss_index_ must lie within
        // ThisSprite, or the indexing throws.
        ThisSprite[nowboss_index].gameObject.SetActive(true);
    }

    private void SetEnemyData()//적 스텟 셋팅 ( 디폴트 히트에 곱하기 레벨수 )
    {
        Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Default_Hp, Lv);
        Max_Hp = Hp;

        // Unity's live-object check makes this true while the boss exists.
        visible_this = (bool)this;

        OB_ACTIVE.SetActive(true);
        OB_DEATH.SetActive(false);
    }

    void Update()
    {
        if (GameScript_Battle_Game.instance.GameState == 0 && visible_this)
        {
            MoveThis();
            if (GameScript_Battle_Game.instance.Skill_2)
            {
                EF_SKILL2.SetActive(true);
            }
            else
            {
                EF_SKILL2.SetActive(false);
            }
        }
    }

    void MoveThis()
    {
        // Skill_2 freezes the descent. There is no stop height, so the boss keeps moving down
        // until the PLANET trigger ends it.
        if (GameScript_Battle_Game.instance.Skill_2)
        {

        }
        else
        {
            transform.Translate(Vector3.down * Speed_Move * Time.deltaTime);
        }
    }

    public void Damaged(double Damage_)//피격
    {

        // There is no phase check here, so the boss can take damage from the moment SetLv runs.
        if (visible_this)
        {
            Hp -= Damage_;
            StartCoroutine("RGBIMG");
            if (Hp <= 0)
            {
                Death_This();
            }
        }
    }

    void Death_This()
    {
        visible_this = false;
        DropItem();

        Mission_Manager.instance.Die_Monster_Boss();

        OB_ACTIVE.SetActive(false);
        OB_DEATH.SetActive(true);
    }

    void DropItem()
    {
        int getdropnumb_ = Drop_Redgemnumb_;

        if (getdropnumb_ < 10)
        {
            for (int i = 0; i < getdropnumb_; i++)
            {
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[1], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", 1, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            // Same split as Enemy_Boss_BR but with Ob_Item[1]. For example, 37 gems give ten items
            // of 3 and one item of 7.
            int getintervalvalue = getdropnumb_ / 10;
            int getremainder = getdropnumb_ % 10;

            for (int i = 0; i < 10; i++)
            {
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[1], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", getintervalvalue, SendMessageOptions.DontRequireReceiver);
            }

            if (getremainder > 0)
            {
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[1], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", getremainder, SendMessageOptions.DontRequireReceiver);
            }
        }
    }



    IEnumerator RGBIMG()
    {
        // Tints only the sprite chosen by nowboss_index red for 0.1 s.
        ThisSprite[nowboss_index].color = Color.red;
        yield return new WaitForSeconds(0.1f);
        ThisSprite[nowboss_index].color = Color.white;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //Only Enter it

        if (other.tag == "PLANET" && !end_hit)
        {
            // Sends 999 once on reaching the planet, since end_hit prevents repeats. Setting
            // visible_this to false stops movement and damage, with no drops or kill report.
            other.gameObject.SendMessage("Damaged_Crash", 999, SendMessageOptions.DontRequireReceiver);
            end_hit = true;
            visible_this = false;
        }
    }
}
