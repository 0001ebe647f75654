/// <summary>
/// 인트로 씬 핸들러
/// 배경 이미지를 잠시 보여준 뒤 서서히 사라지게 하고
/// 이후 메인으로 화면을 전환
/// </summary>
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IntroSceneHandler : MonoBehaviour 
{
    private bool _isFade;

    [SerializeField]
    private Image _bg;
    
	void Start () 
    {
        StartCoroutine("LoadMainScene");
	}

    void Update()
    {
        if (_isFade)
        {
            float dt = Time.deltaTime;
            // Subtracting dt/3 each frame takes every channel, alpha included, from 1 to 0 in
            // about 3 seconds, which matches the 3-second wait before the scene loads.
            _bg.color -= new Color(dt/3, dt/3, dt/3, dt/3);
        }
    }
    IEnumerator LoadMainScene()
    {
        yield return new WaitForSeconds(2.0f);

        _isFade = true;

        yield return new WaitForSeconds(3.0f);

        SceneManager.LoadScene("01_Main");

    }
}
