/*
 * Fills one ship entry in the lobby ship book: number label, star-colored frame, ship sprite, soul
 * count and the owned or locked state. InBag decides which layout runs on each enable. Both read
 * the star rating from DataTableManager and the ownership and soul counts, indexed by Numb, from
 * DataManager's gameData.
 */
using UnityEngine;

public class Lobby_Book_Mship : MonoBehaviour {

	public bool InBag;
	
	public int Numb;
	public UISprite Sprite_Ship;
	public UILabel Label_No_Numb;
	public UILabel Label_Now_Soul;
	public GameObject OB_ACTIVE;
	public GameObject OB_LOCKED;
	public UISprite[] Sprite_Flame;
	public UISprite Sprite_Alpha;
	
	void OnEnable()
	{
		if(!InBag){SetUI_Img();}
		else{SetUI_Img_InBag();}
	}
	
	
	void SetUI_Img_InBag()
	{
		Label_No_Numb.text="No."+Numb.ToString();
		
		// In the bag, entry 0 shows only its number and soul count at full alpha. Frame, sprite
		// and lock state are left as they are.
		if(Numb!=0)
		{
			///Flame Color
			int Star_Numb=DataTableManager.Instance.refMship[Numb].ITEM_STAR;
			Sprite_Flame[0].color=DataBaseScript.instance.Get_Color_Star(Star_Numb);
			Sprite_Flame[1].color=DataBaseScript.instance.Get_Color_Star(Star_Numb);
			
			///Ship Img
			Sprite_Ship.spriteName="ms_"+Numb.ToString();
			
			Label_Now_Soul.text=""+Singleton<DataManager>.Instance.gameData.material_etc[Numb];

			
			if(Singleton<DataManager>.Instance.gameData.shiphave[Numb]==true)
			{
				Sprite_Ship.color=Color.white;OB_ACTIVE.SetActive(true);
				OB_ACTIVE.SendMessage("SetNum",Numb,SendMessageOptions.DontRequireReceiver);
				OB_LOCKED.SetActive(false);Sprite_Alpha.alpha=1f;				
			}
			else
			{
				// A positive unowned ship is still shown active but at 0.6 alpha. Only a negative
				// Numb gets the black locked look here.
				if(Numb>0)
				{	Sprite_Alpha.alpha=0.6f;
					Sprite_Ship.color=Color.white;OB_ACTIVE.SetActive(true);
					OB_LOCKED.SetActive(false);
				}
				else
				{	Sprite_Alpha.alpha=0.3f;
					Sprite_Ship.color=Color.black;OB_ACTIVE.SetActive(false);
					OB_LOCKED.SetActive(true);
				}
			}
		}
		else
		{
			Sprite_Alpha.alpha=1f;Label_Now_Soul.text=""+Singleton<DataManager>.Instance.gameData.material_etc[Numb];
		}
	}	
	
	
	void SetUI_Img()
	{
		Label_No_Numb.text="No."+Numb.ToString();
		
		///Flame Color
		int Star_Numb=DataTableManager.Instance.refMship[Numb].ITEM_STAR;
		Sprite_Flame[0].color=DataBaseScript.instance.Get_Color_Star(Star_Numb);
		Sprite_Flame[1].color=DataBaseScript.instance.Get_Color_Star(Star_Numb);
		
		///Ship Img
		Sprite_Ship.spriteName="ms_"+Numb.ToString();
		
		Label_Now_Soul.text=""+Singleton<DataManager>.Instance.gameData.material_etc[Numb];
		
		// Outside the bag, an unowned ship is a black, locked silhouette at 0.3 alpha.
		if(Singleton<DataManager>.Instance.gameData.shiphave[Numb]==true)
		{
			Sprite_Ship.color=Color.white;OB_ACTIVE.SetActive(true);
			OB_ACTIVE.SendMessage("SetNum",Numb,SendMessageOptions.DontRequireReceiver);
			OB_LOCKED.SetActive(false);Sprite_Alpha.alpha=1f;
		}
		else
		{
			Sprite_Ship.color=Color.black;OB_ACTIVE.SetActive(false);
			OB_LOCKED.SetActive(true);Sprite_Alpha.alpha=0.3f;
		}		
	}
}
