using UnityEngine;
using IgaworksUnityAOS;


public class Adpopcon_Listener : MonoBehaviour {

    public GameObject SENDGETGOLDOB;

    private int GetGoldTest;

    #region BUILD_SERVER
    public bool TestMode = false;

    void OnGUI()
    {
        if(TestMode == true)
        {
            GUI.Label(new Rect(100, 200, 100, 100), GetGoldTest.ToString());
        }
    }
    #endregion 빌드 서버 보낼때만 사용



    void Awake()
    {
        
        GetGoldTest = 0;
        Debug.Log(":::::: AWAKE ::::::");
        IgaworksUnityPluginAOS.InitPlugin();    // IgaworksUnityPluginAOS 을 활성화하고 SDK 에 접근할 수 있도록 초기화 합니다.
        IgaworksUnityPluginAOS.Common.startApplication();   // Adbrix 의 기본 LiveOps 기능을 사용하기 위해 필요한 함수입니다. (필수)
        IgaworksUnityPluginAOS.Common.setClientRewardEventListener();   //RewardItem 지급결과를 수신하는 리스너를 설정합니다.

        IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener();   // Offerwall에서 발생하는 이벤트를 수신하는 리스너를 설정합니다.

        IgaworksUnityPluginAOS.OnClosedOfferwallPage = mOnClosedOfferwallPage;    // Offerwall 이 닫혔을때 발생합니다.
     
        IgaworksUnityPluginAOS.OnGetRewardInfo = mOnGetRewardInfo;    // 콜백을 통해 RewardInfo 값을 받음.
  
        IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = mOnDidGiveRewardItemRequestResult;    //  시간이 지난 후 pending 상태인 RewardInfo 수신 콜백이 발생합니다.
    }
    private void mOnGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey)
    {
       
        Debug.Log(":::::: mOnGetRewardInfo :::::: " + "RewardInfo >>>>> " + campaignname + " // " + quantity);
        GetGoldTest += int.Parse(quantity);
        int getquntity = int.Parse(quantity);
        IgaworksUnityPluginAOS.Common.didGiveRewardItem(cv, rewardkey);
        if(PlayerPrefs.GetInt(rewardkey) == 0 )
        {
            SENDGETGOLDOB.SendMessage("GetGold", getquntity , SendMessageOptions.RequireReceiver);
            PlayerPrefs.SetInt(rewardkey, 1);
        }
    }
    private void mOnDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey)
    {

        Debug.Log(":::::: mOnDidGiveRewardItemRequestResult :::::: ");
        Debug.Log(":::::: isSuccess >>>>> " + isSuccess);
        Debug.Log(":::::: rewardkey >>>>> " + rewardkey);
    }
    private void mOnClosedOfferwallPage()
    {
        IgaworksUnityPluginAOS.Common.getClientPendingRewardItems();
    }
}
