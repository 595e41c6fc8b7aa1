/*
 * A scene-wide helper for UI effects, reached through the static instance that Awake sets. It can
 * switch on unlock effects, spawn a pointer-placed effect, and fire the UPGRADE trigger on the
 * level-up animator at a given index in one of several arrays. Every method indexes its array
 * directly, so the caller's index must be in range.
 */
using UnityEngine;

public class UIEF_W_Script : MonoBehaviour {

	void Awake () {instance=this;}
	public static UIEF_W_Script instance;
	
	public GameObject POS_UP;
	public GameObject POS_EFFECT;
	
	public GameObject[] UI_EFFECT;
	
	
	///More Really Unlocked 
	public GameObject[] UNLOCK_NGUI_EF;
	
	public Animator[] LVUP_TURRET;
	public Animator[] LVUP_TURRET_SP;

	public Animator[] LVUP_SKILL;
	public Animator[] LVUP_MSHIP;
	public Animator[] LVUP_FSHIP;
	public Animator[] LVUP_RESERCH;

	
	
	public void UNLOCK_EF(int numb_)
	{
		// This only activates the effect; nothing here turns it off.
		UNLOCK_NGUI_EF[numb_].SetActive(true);
	}

	
	public void Make_UI_Effect(int efnum_)
	{
		// POS_EFFECT moves to the pointer's world position through the current UI camera, so the
		// new effect starts where the player tapped.
		POS_EFFECT.transform.position=UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
		GameObject Ob_Ef_=Instantiate(UI_EFFECT[efnum_]) as GameObject;
		Ob_Ef_.transform.parent=POS_EFFECT.transform;
		Ob_Ef_.transform.localPosition=new Vector3(0,0,0);
		Ob_Ef_.transform.localScale=new Vector3(1f,1f,1f);
		// Setting parent keeps the world position, so the effect stays at the tap point but now
		// sits under POS_UP.
		Ob_Ef_.transform.parent=POS_UP.transform;
	}
	
	
	public void LV_EF_TURRET(int ab_numb_)
	{
		LVUP_TURRET[ab_numb_].SetTrigger("UPGRADE");
	}
	public void LV_EF_TURRET_SP(int ab_numb_)
	{
		LVUP_TURRET_SP[ab_numb_].SetTrigger("UPGRADE");
	}
	
	
	public void LV_EF_SKILL(int sk_numb_)
	{
		LVUP_SKILL[sk_numb_].SetTrigger("UPGRADE");
	}
	public void LV_EF_MSHIP(int rb_numb_)
	{
		LVUP_MSHIP[rb_numb_].SetTrigger("UPGRADE");
	}
	public void LV_EF_FSHIP(int zb_numb_)
	{
		LVUP_FSHIP[zb_numb_].SetTrigger("UPGRADE");
	}
	public void LV_EF_RESERCH(int mat_numb_)
	{
		LVUP_RESERCH[mat_numb_].SetTrigger("UPGRADE");
	}
	
}
