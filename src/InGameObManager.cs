/*
 * Scene-wide set of prefabs for battle objects, reached through the static instance, which the
 * latest component overwrites in Awake.
 */
using UnityEngine;

public class InGameObManager : MonoBehaviour {

	public static InGameObManager instance;

	public GameObject[] Ob_Enemy_Bim;
	public GameObject[] Ob_Item;
	public GameObject[] Ob_Skill;
	public GameObject[] Ob_Skill_Click;
	public GameObject[] Ob_Text;
	public GameObject[] ob_EF_2D;
	public GameObject Ob_Item_Ship;
	public GameObject Ob_Item_Ship_0;

	void Awake () {instance=this;}
}
