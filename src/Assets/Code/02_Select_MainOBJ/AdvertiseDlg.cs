using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdvertiseDlg : MonoBehaviour {
    [SerializeField]
    private Sprite[] _ments;
    [SerializeField]
    private Image _ment;

    [SerializeField]
    private MenuItems _script;

	void Start ()
    {
        if (GlobalVariables.gvIsKorean == true)
            _ment.sprite = _ments[1];
        else
            _ment.sprite = _ments[0];  
            
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnShowAd()
    {
        ShowAd();
    }

    private void ShowAd()
    {
        // If no rewarded ad is ready, nothing happens and the dialog stays open.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }

    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Only a fully watched ad unlocks the selected main item and moves on. Skipped or
                // failed views leave it locked.
                _script.UnlockItem(GlobalVariables.gvMainMenuItem);
                _script.RealGoNext();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
