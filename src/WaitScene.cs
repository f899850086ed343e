/*
 * LoadScene shows the loading object, if one is set, before starting an asynchronous load, and
 * leaves HideLoading to the caller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen shown while a scene loads.
/// </summary>
public class WaitScene : Singleton<WaitScene>
{
    public GameObject loading;

    public void ShowLoading()
    {
        if (loading != null) loading.SetActive(true);
    }

    public void HideLoading()
    {
        if (loading != null) loading.SetActive(false);
    }

    public void LoadScene(string sceneName)
    {
        ShowLoading();
        SceneManager.LoadSceneAsync(sceneName);
    }
}
