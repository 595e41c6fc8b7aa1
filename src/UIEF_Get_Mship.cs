using UnityEngine;

public class UIEF_Get_Mship : MonoBehaviour {

	public UILabel Label_Mship;

	// {ship id, amount of its material}
	void GetNum_(int[] mship_)
	{
		Label_Mship.text=EffectManager.ShipText(mship_[0])+" +"+mship_[1];
	}

	void GetNum_(int id_)
	{
		Label_Mship.text=EffectManager.ShipText(id_);
	}
}
