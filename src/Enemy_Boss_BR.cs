/*
 * Drives a boss that drops in from above, pauses, then strafes and fires until it is killed or
 * reaches a PLANET-tagged collider. Nothing moves until SetLv runs, because visible_this starts
 * false and only SetEnemyData sets it. Update runs MoveThis only while the battle GameState is 0.
 * MoveThis advances Phase from 0 (descend) through 1 and 2 (timed wait) to 3 (attack and side
 * moves). When Damaged brings Hp to zero, Death_This switches to OB_DEATH, reports the kill and
 * drops gems and materials.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Boss_BR : MonoBehaviour
{
    public SpriteRenderer ThisSprite;

    public GameObject OB_UNDEAD;
    public GameObject OB_ACTIVE;
    public GameObject OB_DEATH;

    [HideInInspector]
    public int Lv;

    [HideInInspector]
    public int nowboss_index = 1;

    public int Default_Hp = 50;
    public int Bim_Persent;
    public double Hp;
    [HideInInspector]
    public double Max_Hp;

    public float Speed_Move;
    public float Speed_Move_RL;
    [HideInInspector]
    public int Drop_Redgemnumb_;

    private bool end_hit;
    private bool visible_this;

    public GameObject EF_SKILL2;

    private int Phase;
    private float StopYPos;

    private float at_speed_stream;
    public float at_speed = 2.5f;
    public float WaitTime;

    [HideInInspector]
    public int State;
    private float RL_Time = 3f;
    public GameObject Bim;
    [HideInInspector]
    public GameObject Bim_Ef;
    public GameObject[] Bim_Pos;
    private float Stream_RL_Time;

    void Start()
    {
        Stream_RL_Time = 0;
        StopYPos = 2.6f;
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

    private void SetEnemyData()//적 스텟 셋팅 ( 디폴트 히트에 곱하기 레벨수 )
    {
        Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Default_Hp, Lv);
        Max_Hp = Hp;

        // Converting the component to bool uses Unity's live-object check, so this is true while
        // the boss exists, which enables Update and Damaged.
        visible_this = (bool)this;

        OB_UNDEAD.SetActive(true);
        OB_ACTIVE.SetActive(false);
        OB_DEATH.SetActive(false);
    }

    public void SetEnemyOb(int boss_index_)
    {
        nowboss_index = boss_index_;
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
        if (Phase == 0)
        {
            if (transform.position.y > StopYPos)
            {
                // While Skill_2 is on, the boss neither descends nor attacks. Its shot timer also
                // stops, because Attack_Update is skipped.
                if (GameScript_Battle_Game.instance.Skill_2)
                {

                }
                else
                {
                    transform.Translate(Vector3.down * Speed_Move * Time.deltaTime);
                }
            }
            else
            {
                Phase = 1;
                OB_UNDEAD.SetActive(false);
                OB_ACTIVE.SetActive(true);
                OB_DEATH.SetActive(false);
            }
        }
        else if (Phase == 1)
        {
            // WaitNowPos sets Phase to 2 before its first yield, so this branch starts the
            // coroutine only once.
            StartCoroutine("WaitNowPos");
        }
        else if (Phase == 2)
        {

        }
        else if (Phase == 3)
        {
            if (GameScript_Battle_Game.instance.Skill_2)
            {

            }
            else
            {
                Attack_Update();
                MoveThis_Right_Left();
            }
        }
    }

    void MoveThis_Right_Left()
    {
        Stream_RL_Time += Time.deltaTime;
        if (Stream_RL_Time >= RL_Time)
        {
            // Int Random.Range excludes the upper bound, so State is 0 (hold), 1 (drift right) or
            // 2 (drift left).
            State = UnityEngine.Random.Range(0, 3);
            Stream_RL_Time = 0;
        }

        if (State == 0)
        {

        }
        else if (State == 1)
        {
            // Drifting stops at x 1 or -1, so a boss in State 1 at x 1.2 simply stays where it is.
            if (transform.position.x < 1f)
            {
                transform.Translate(Vector3.right * Speed_Move_RL * Time.deltaTime);
            }
        }
        else if (State == 2)
        {
            if (transform.position.x > -1f)
            {
                transform.Translate(Vector3.left * Speed_Move_RL * Time.deltaTime);
            }
        }
    }

    void Attack_Update()
    {
        at_speed_stream += Time.deltaTime;
        // With at_speed 2.5, a shot fires on the first frame where at least 2.5 s of unfrozen
        // attack time has built up. The reset drops any time beyond that.
        if (at_speed <= at_speed_stream)
        {
            Shot();
            at_speed_stream = 0;
        }
    }

    void Shot()
    {
        // Max_Hp is a double, so this is floating-point division. For example, 5000 / 20 gives
        // each beam 250 Hp.
        double setbimhp = Max_Hp / Bim_Persent;

        for (int i = 0; i < Bim_Pos.Length; i++)
        {
            GameObject bullet = Instantiate(Bim, Bim_Pos[i].transform.position, Bim_Pos[i].transform.rotation) as GameObject;
            bullet.SendMessage("SetHp", setbimhp, SendMessageOptions.DontRequireReceiver);

            if (Bim_Ef)
            {
                Instantiate(Bim_Ef, Bim_Pos[i].transform.position, transform.rotation);
            }
        }
    }

    IEnumerator WaitNowPos()
    {
        Phase = 2;

        // No shot fires when the wait ends. The first one comes at_speed seconds into Phase 3.
        yield return new WaitForSeconds(WaitTime);
        

        Phase = 3;
    }

    public void Damaged(double Damage_)//피격
    {

        // Hits are ignored while the boss is still descending, and also after it has died or
        // crashed.
        if (visible_this && Phase != 0)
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

        OB_UNDEAD.SetActive(false);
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
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[6], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", 1, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            // Ten items share the quotient and one more carries the remainder, so 23 gems become
            // ten items of 2 plus one of 3. Below 10, each gem is its own item of 1, and 0 drops
            // nothing.
            int getintervalvalue = getdropnumb_ / 10;
            int getremainder = getdropnumb_ % 10;

            for (int i = 0; i < 10; i++)
            {
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[6], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", getintervalvalue, SendMessageOptions.DontRequireReceiver);
            }

            if (getremainder > 0)
            {
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[6], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", getremainder, SendMessageOptions.DontRequireReceiver);
            }
        }

        int MINER_0_INDEX = Mission_Manager.instance.material_1_Index;
        int MINER_0_PERSENT = Mission_Manager.instance.material_1_Persent;
        int MINER_1_INDEX = Mission_Manager.instance.material_2_Index;
        int MINER_1_PERSENT = Mission_Manager.instance.material_2_Persent;

        // Int Random.Range(1, 10001) yields 1 to 10000, so the chances are in hundredths of a
        // percent.
        int check_1 = UnityEngine.Random.Range(1, 10001);
        int check_2 = UnityEngine.Random.Range(1, 10001);

        // Each chance is raised by the planet data value as a percent of itself, truncated. For
        // example, a chance of 500 with a value of 20 gives a bonus of 100, so the roll succeeds
        // at 600 or below, which is 6%.
        int bonus_1 = (int)(MINER_0_PERSENT * DataBaseScript.instance.GetPlanetData(9) * 0.01f);
        int bonus_2 = (int)(MINER_1_PERSENT * DataBaseScript.instance.GetPlanetData(9) * 0.01f);

        if (check_1 <= (MINER_0_PERSENT + bonus_1))
        {
            GameObject miner = Instantiate(InGameObManager.instance.Ob_Item_Ship, transform.position, transform.rotation) as GameObject;
            miner.SendMessage("GetIndex_", MINER_0_INDEX, SendMessageOptions.DontRequireReceiver);
        }

        if (check_2 <= (MINER_1_PERSENT + bonus_2))
        {
            GameObject miner = Instantiate(InGameObManager.instance.Ob_Item_Ship_0, transform.position, transform.rotation) as GameObject;
            miner.SendMessage("GetNum_", MINER_1_INDEX, SendMessageOptions.DontRequireReceiver);
        }
    }

    IEnumerator RGBIMG()
    {
        ThisSprite.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        ThisSprite.color = Color.white;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //Only Enter it

        if (other.tag == "PLANET" && !end_hit)
        {
            // Sends 999 to the planet once, since end_hit blocks repeats. Clearing visible_this
            // stops movement and further damage, and no drops or kill report happen.
            other.gameObject.SendMessage("Damaged_Crash", 999, SendMessageOptions.DontRequireReceiver);
            end_hit = true;
            visible_this = false;
        }
    }
}
