/*
 * Credits offerwall rewards as blue gems when a GetGold message arrives, then saves, plays a sound
 * and shows a message. With TestMode on, an on-screen button opens the IGAWorks offerwall.
 */
using UnityEngine;
using IgaworksUnityAOS;

public class Adpopcon_Script : MonoBehaviour {

	void Start () {    
	}

    /// <summary>
    /// Reached by name through SendMessage, so renaming it stops rewards from arriving.
    /// </summary>
    void GetGold(int getgemint)
    {
        GameScript_Main.instance.bluegem += getgemint;
        GameScript_Main.instance.SaveAllData_InDataManager();
        EffectManager.instance.AudioPlay(1);
        EffectManager.instance.SystemMessage("GET " + getgemint + " BLUE GEM", 1);
        SocialManager.instance.IGAWORKS_First("ADPOPCON");
    }

    #region BUILD_SERVER
    public bool TestMode = false;

    void OnGUI() {
        if(TestMode == true)
        {
            if (GUI.Button(new Rect(0, 0, 100, 100), "AD"))
            {
                ViewFreeShop();
            }
        }
    }

    private void ViewFreeShop() {
        IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
    }
    #endregion
}
