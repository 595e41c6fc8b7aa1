/*
 * Drives a regular enemy ship that drops to a random stop height, waits, fires once, then keeps
 * firing at a fixed interval while the battle GameState is 0. SetLv derives Hp, the silver reward
 * and the drop chances from the level through DataBaseScript. Damaged lowers Hp and refreshes the
 * optional bar. On the killing hit it spawns FX_DIE, grants silver, shows a popup, rolls a drop
 * and destroys the ship. Separately, the ship destroys itself on any frame where the UI flags a
 * clear.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Ship_battle : MonoBehaviour
{
    public SpriteRenderer ThisSprite;

    public int Lv;

    public double Hp;
    [HideInInspector]
    public double Max_Hp;
    private float hp_float;
    public float Speed_Down;

    public float WaitTime;

    private float at_speed_stream;

    [HideInInspector]
    public int getsliver;

    [HideInInspector]
    public int getredgem;
    [HideInInspector]
    public int redgem_persent;

    [HideInInspector]
    public int getplanet;
    [HideInInspector]
    public int planet_persent;

    public bool BarExist;

    public GameObject FX_DIE;
    public GameObject Ob_Bar;
    public Transform Bar_Size;

    public int Default_Hp = 50;

    public float at_speed = 2.5f;

    private int Phase;
    private float StopYPos;

    public GameObject EF_SKILL2;

    private float Speed_Down_N;
    private float Speed_Down_Cold;

    public void SetLv(int GetLv_)//레벨 셋팅( 게임매납쪽에서 레벨을쎄팅해줍니다 )
    {
        Lv = GetLv_;
        SetEnemyData();
    }

    private void SetEnemyData()//적 스텟 셋팅 ( 디폴트 히트에 곱하기 레벨수 )
    {
        Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Default_Hp, Lv);
        getsliver = DataBaseScript.instance.Get_Silver_by_Hp(Hp);
        getredgem = 1;
        getplanet = 1;
        redgem_persent = DataBaseScript.instance.Get_Drop_Persent_Redgem_by_enemy();
        planet_persent = DataBaseScript.instance.Get_Drop_Persent_planet_by_enemy();
        Max_Hp = Hp;

        // Integer division adds half, rounded down, so 7 silver becomes 10.
        if (GameScript_Battle_Game.instance.GI_ACTIVE[3])
        {
            getsliver = getsliver + (getsliver / 2);
        }
    }

    void Start()
    {
        Phase = 0;
        // Float Random.Range includes both ends, so each ship stops somewhere between 0.8 and 1.3.
        StopYPos = Random.Range(0.8f, 1.3f);

        Speed_Down_N = Speed_Down;
        Speed_Down_Cold = 0;
    }

    void Update()
    {
        if (GameScript_Battle_Game.instance.GameState == 0)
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

        // This runs outside the GameState check, so a clear removes ships even when GameState is
        // not 0.
        CheckDefault();
    }

    void CheckDefault()
    {
        if (Game_Battle_UI.instance.cleargame_desall_enemy)//리셋
        {
            StartCoroutine("DesThisOb");
        }
    }

    void MoveThis()
    {
        if (Phase == 0)
        {
            if (transform.position.y > StopYPos)
            {
                if (GameScript_Battle_Game.instance.Skill_2)
                {
                    
                }
                else
                {
                    transform.Translate(Vector3.down * Speed_Down * Time.deltaTime);
                }
            }
            else
            {
                Phase = 1;
            }
        }
        else if (Phase == 1)
        {
            // WaitNowPos sets Phase to 2 before yielding, so only one coroutine starts.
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
            }
        }
    }

    void Attack_Update()
    {
        at_speed_stream += Time.deltaTime;
        if (at_speed <= at_speed_stream)
        {
            Shot();
            at_speed_stream = 0;
        }
    }

    void Shot()
    {
        Instantiate(InGameObManager.instance.Ob_Enemy_Bim[0], transform.position, transform.rotation);
    }

    IEnumerator WaitNowPos()
    {
        Phase = 2;

        yield return new WaitForSeconds(WaitTime);
        // The first shot fires as soon as the wait ends. Later shots come from Attack_Update every
        // at_speed seconds, paused while Skill_2 is on.
        Shot();

        Phase = 3;
    }

    void SetHpBar()
    {
        // GetInt returns 0 for a missing key, so the bar shows unless hpbaroff was saved as
        // nonzero.
        if (PlayerPrefs.GetInt("hpbaroff") == 0)
        {
            if (BarExist)
            {
                Ob_Bar.SetActive(true);

                if (Hp > 0)
                {
                    // Scales the bar's x by the remaining share, so 30 of 120 Hp gives 0.25.
                    // Overkill sets it to 0.
                    hp_float = (float)Hp / (float)Max_Hp;
                }
                else
                {
                    hp_float = 0;
                }

                Bar_Size.localScale = new Vector3(hp_float, 1f, 1f);
            }
        }
        else
        {
            Ob_Bar.SetActive(false);
        }
    }

    void DropItem()
    {
        // Int Random.Range(1, 101) yields 1 to 100, so the percent values are chances out of 100.
        // MODE 0 rolls redgem_persent for Ob_Item[1], MODE 1 rolls planet_persent for Ob_Item[6],
        // and any other mode drops nothing.
        int random = Random.Range(1, 101);
        if (Mission_Manager.instance.MODE == 0)
        {
            if (random <= redgem_persent)
            {
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[1], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", 1, SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (Mission_Manager.instance.MODE == 1)
        {
            if (random <= planet_persent)
            {
                GameObject Item = Instantiate(InGameObManager.instance.Ob_Item[6], transform.position, transform.rotation) as GameObject;
                Item.SendMessage("GetNum_", 1, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void Damaged(double Damage_)//피격
    {
        // A ship already dead, whose destroy waits for the frame's end, takes no more hits.
        if (Hp <= 0) return;
        Hp -= Damage_;
        SetHpBar();
        StartCoroutine("RGBIMG");

        if (Hp <= 0)
        {
            Instantiate(FX_DIE, transform.position, transform.rotation);

            // Silver is credited here rather than by a pickup. The popup below shows the same
            // amount unless TQ was saved as nonzero.
            GameScript_Battle_Game.instance.get_sliver(getsliver);//획득은심바로합니다.

            if (PlayerPrefs.GetInt("TQ") == 0)
            {
                //텍스트띄우기
                GameObject Ob_Text_ = Instantiate(InGameObManager.instance.Ob_Text[2], transform.position, InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
                Ob_Text_.SendMessage("SetTextData", getsliver, SendMessageOptions.DontRequireReceiver);
            }

            DropItem();
            StartCoroutine("DesThisOb");
        }
    }

    IEnumerator RGBIMG()
    {
        ThisSprite.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        ThisSprite.color = Color.white;
    }

    IEnumerator DesThisOb()
    {
        Destroy(this.gameObject);
        return null;
    }
}
