using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 서브 메뉴 처리.
/// 각 모델에 들어 있는 메뉴 아이템의 갯수가 다름.
/// 
/// </summary>

public class SubMenuItems : MonoBehaviour {
    [SerializeField]
    private Slider _slider;
    [SerializeField]
    private Image _itemName;
    [SerializeField]
    private Sprite[] _spriteName;

    private GameObject[] _items;
    private int _numofItems;


    void Awake()
    {
        if (GlobalVariables.gvSubMenuItem == -1)
            GlobalVariables.gvSubMenuItem = 0;
    }

	void Start () 
    {
        // The sub item count depends on the selected main item.
        _numofItems = GlobalVariables.gvMaxSubItems[GlobalVariables.gvMainMenuItem];

        _items = new GameObject[_numofItems];

        string objFullPath;
        string itemNameString = GlobalVariables.gvModelName[GlobalVariables.gvMainMenuItem];
        // gvModelName holds comma-separated model names and needs at least _numofItems entries.
        // For example, "a,b,c" with a count of 3 loads 3DModelSubOBJ/<group>/a, b and c.
        string[] itemName = itemNameString.Split(',');

        for (int i = 0; i < _numofItems; i++)
        {
            objFullPath = string.Format("3DModelSubOBJ/{0}/{1}",
                GlobalVariables.gvGroupName[GlobalVariables.gvMainMenuItem], itemName[i]);

            _items[i] = Instantiate(Resources.Load<GameObject>(objFullPath));
            // Each copy is parented here and hidden until SelectPage shows it.
            _items[i].transform.SetParent(transform);
            _items[i].SetActive(false);
        }

        LoadNameSprites();

        _slider.minValue = 0;
        // The maximum is count - 1, so the slider only yields valid indexes.
        _slider.maxValue = _numofItems - 1;

        SelectPage(GlobalVariables.gvSubMenuItem);

    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            GoBack();
    }

    void LoadNameSprites()
    {       
        // 이름 스프라이트는 두 개의 시트(01, 02)로 나뉘어 있으므로
        // 두 시트를 차례로 읽어 하나의 배열로 합친다.
        int i;
        // The combined array must hold the names of every sub item of every main item.
        int sumofSubItems = 0;
        for (i = 0; i < GlobalVariables.cMaxMainItem; i++)
        {
            sumofSubItems += GlobalVariables.gvMaxSubItems[i];
        }
        Sprite[] arrSprites = new Sprite[sumofSubItems];

        string fullString = string.Format("3D_NameList/{0}", GlobalVariables.gvIsKorean?"ObjectText_B_Kr01" : "ObjectText_B_En01");
        Sprite[] spr = Resources.LoadAll<Sprite>(fullString);
        for (i = 0; i < spr.Length; i++)
            arrSprites[i] = spr[i];

        fullString = string.Format("3D_NameList/{0}", GlobalVariables.gvIsKorean ? "ObjectText_B_Kr02" : "ObjectText_B_En02");
        Sprite[] spr2 = Resources.LoadAll<Sprite>(fullString);

        int j = i;  // 재사용 
        // The second sheet continues where the first ended, and j is the first sheet's length. For
        // example, with 40 sprites in sheet 01 and 70 in total, spr2[0..29] fills
        // arrSprites[40..69].
        for (; i < sumofSubItems; i++)
        {
            arrSprites[i] = spr2[i - j];
        }

        // arrSprites에는 모든 서브 아이템의 이름 스프라이트가 일렬로 나열되어 있음.
        // 선택된 메인 아이템 이전까지의 서브 아이템 수를 더해 시작 인덱스를 구하고,
        // 해당 구간의 스프라이트만 _spriteName에 저장한다.
        
        int index = 0;
         // The start index is the sum of the counts of the earlier main items. For example, with
         // counts 5, 8, 6 and main item 2, index is 13 and the names are arrSprites[13..18].
         for (i=0; i<GlobalVariables.gvMainMenuItem; i++)
         {
             index += GlobalVariables.gvMaxSubItems[i];
         }

        _spriteName = new Sprite[_numofItems];

        for (i = 0; i < _numofItems; i++)
        {
            _spriteName[i] = arrSprites[i + index];
        }        
    }

    public void SelectPage(int page)
    {
        GlobalVariables.gvSubMenuItem = page;
        _slider.value = page;

        for (int i = 0; i < _numofItems; i++)
        {
            _items[i].SetActive(false);
        }

        _items[page].SetActive(true);

        _itemName.sprite = _spriteName[page];
    }

    public void NextPage()
    {
        int selectedItem = GlobalVariables.gvSubMenuItem;
        selectedItem += 1;
        // Moving past the last item wraps back to 0, and PrevPage wraps from 0 to the last item.
        if (selectedItem == _numofItems) selectedItem = 0;

        SelectPage(selectedItem);

    }

    public void PrevPage()
    {
        int selectedItem = GlobalVariables.gvSubMenuItem;
        selectedItem -= 1;
        if (selectedItem < 0) selectedItem = _numofItems - 1;

        SelectPage(selectedItem);

    }

    public void GoBack()
    {
        SceneManager.LoadScene("02_Select_MainOBJ");
    }

    public void GoNext()
    {        
        SceneManager.LoadScene("04_Drawing");
    }

    public void OnChangeSlider()
    {
        SelectPage((int) _slider.value);
    }
}
