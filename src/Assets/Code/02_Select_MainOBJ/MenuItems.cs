/// <summary>
/// 메인 메뉴 아이템 화면 처리
/// 자식으로 들어있는 각 모델 오브젝트를 불러와서 초기화
/// 이전 및 다음 버튼으로 페이지 조절
/// 슬라이더로도 페이지 조절
/// 페이지를 선택하면 GlobalVariables의 gvMainMenuItem에 선택된 모델의 인덱스가 저장됨.
/// </summary>
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuItems : MonoBehaviour 
{
    private int _numofItems;

    [SerializeField]
    private Slider _slider;
    [SerializeField]
    private Image _itemName;
    [SerializeField]
    private Sprite[] _spriteName;

    [SerializeField]
    private GameObject[] _items;

    [SerializeField]
    private GameObject _adDlg;

    void Awake()
    {
        // -1 means no item has been chosen yet, so the first visit starts at item 0.
        if (GlobalVariables.gvMainMenuItem == -1)
            GlobalVariables.gvMainMenuItem = 0;

        // Entering this screen resets the sub selection, so the next screen starts at its first
        // item.
        GlobalVariables.gvSubMenuItem = 0;

        if (GlobalVariables.gvIsKorean)
            _spriteName = Resources.LoadAll<Sprite>("3D_NameList/ObjectText_A_Kr");
        else
            _spriteName = Resources.LoadAll<Sprite>("3D_NameList/ObjectText_A_En");

        // The 0–6 slider range and the wrap to 6 in PrevPage both assume seven items, indexes 0 to
        // 6.
        _slider.maxValue = 6;
        _slider.minValue = 0;

    }

	void Start () 
    {
        // Child i in hierarchy order is matched with gvIsUnlocked[i] and name sprite i.
        _numofItems = transform.childCount;
        _items = new GameObject[_numofItems];

        for (int i = 0; i < _numofItems; i++)
        {
            _items[i] = transform.GetChild(i).gameObject;

            // 잠겨 있는 아이템은 흐리게 표시
            if (GlobalVariables.gvIsUnlocked[i] == false)
            {
                // A locked item's first child is tinted black at 30% alpha. UnlockItem restores it
                // to white.
                GameObject co = _items[i].transform.GetChild(0).gameObject;
                co.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.3f);

            }        
        }

        SelectPage(GlobalVariables.gvMainMenuItem);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            GoBack();
	}

    public void OnChangeSlider()
    {
        SelectPage((int)_slider.value);
    }
    protected void SelectPage(int page)
    {
        GlobalVariables.gvMainMenuItem = page;

        // Setting the slider can fire its change event, which calls SelectPage again with the same
        // page.
        _slider.value = page;

        for (int i=0; i<_numofItems; i++)
        {
            _items[i].SetActive(false);
        }

        _items[page].SetActive(true);

        _itemName.sprite = _spriteName[page];
    }

    public void NextPage()
    {
        int selectedItem = GlobalVariables.gvMainMenuItem;
        selectedItem += 1;
        if (selectedItem == GlobalVariables.cMaxMainItem) selectedItem = 0;

        SelectPage(selectedItem);


    }

    public void PrevPage()
    {
        int selectedItem = GlobalVariables.gvMainMenuItem;
        selectedItem -= 1;
        if (selectedItem < 0) selectedItem = 6;

        SelectPage(selectedItem);
    }

    public void GoBack()
    {
        SceneManager.LoadScene("01_Main");
    }

    public void GoNext()
    {        
        int selectedItem = GlobalVariables.gvMainMenuItem;
        // A locked item opens the ad dialog instead of moving on. AdvertiseDlg unlocks it and
        // calls RealGoNext after a finished ad.
        if (GlobalVariables.gvIsUnlocked[selectedItem] == false)
        {
            _adDlg.SetActive(true);
        }
        else
        {
            RealGoNext();
        }                
    }

    public void RealGoNext()
    {
        SceneManager.LoadScene("03_Select_SubOBJ");
    }

    public void UnlockItem(int index)
    {
        _adDlg.SetActive(false);
        GlobalVariables.gvIsUnlocked[index] = true;

        GameObject co = _items[index].transform.GetChild(0).gameObject;
        co.GetComponent<SpriteRenderer>().color = Color.white;
        
    }
}
