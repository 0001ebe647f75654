/// <summary>
/// 메인 씬 핸들러
/// 시작 버튼을 누르면 0.5초 후 메인 오브젝트 선택 화면으로 전환.
/// 도움말 및 종료 대화창을 열고 닫음.
/// </summary>
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainSceneHandler : MonoBehaviour {
    [SerializeField]
    private GameObject _helpBoard;
    [SerializeField]
    private GameObject _exitBoard;
    [SerializeField]
    private GameObject _btnStart;
    [SerializeField]
    private GameObject _btnHelp;

	void Start ()
    {
	
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // DoHelpExit re-enables the buttons, then DoExit disables them again, so Escape always
            // closes help and ends with the exit board shown.
            DoHelpExit();
            DoExit();
        }
    }

    IEnumerator DelayedLoadingScene()
    {
        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene("02_Select_MainOBJ");
    }

    public void StartPainting()
    {
        StartCoroutine(DelayedLoadingScene());       
    }

    public void DoHelp()
    {
        // Only the Button components are disabled, so the buttons stay visible but cannot be
        // clicked while a board is open.
        _btnStart.GetComponent<Button>().enabled = false;
        _btnHelp.GetComponent<Button>().enabled = false;
        _helpBoard.SetActive(true);
    }
    
    public void DoHelpExit()
    {
        _btnStart.GetComponent<Button>().enabled = true;
        _btnHelp.GetComponent<Button>().enabled = true;
        _helpBoard.SetActive(false);
    }

    public void DoExit()
    {
        _btnStart.GetComponent<Button>().enabled = false;
        _btnHelp.GetComponent<Button>().enabled = false;
        _exitBoard.SetActive(true);

        // The "En_Ment" child is shown only when the language is not Korean.
        _exitBoard.transform.FindChild("En_Ment").gameObject.SetActive(!GlobalVariables.gvIsKorean);
    }

    // 종료 대화창에서 취소
    public void DoExitCancel()
    {
        _btnStart.GetComponent<Button>().enabled = true;
        _btnHelp.GetComponent<Button>().enabled = true;
        _exitBoard.SetActive(false);
    }

    // 종료 대화창에서 확인
    public void DoExitConfirm()
    {
        Application.Quit();
    }
}
