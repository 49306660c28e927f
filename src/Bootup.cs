using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Boot screen: after a one-second pause, loads sceneToLoad asynchronously while filling
/// loadingProgbar.
/// </summary>
public class Bootup : MonoBehaviour
{
    private AsyncOperation sceneAO;
    /// <summary>
    /// With allowSceneActivation false, Unity reports progress up to 0.9 and isDone stays false.
    /// Reaching 0.9 means loading finished and only activation is left.
    /// </summary>
    const float LOAD_READY_PERCENTAGE = 0.9f;

    [SerializeField]
    private Image loadingProgbar;
 

    public string sceneToLoad = "Main Game Scene";


    // Start is called before the first frame update
    void Start()
    {
        // Sets LeanTween's capacity to 800 simultaneous tweens before any tween is created.
        LeanTween.init(800);

    

        ChangeScene(sceneToLoad);
    }

    public void ChangeScene(string sceneName)
    {
        StartCoroutine(LoadingSceneRealProgress(sceneName));

    }

    //handle transition via progress completion
    IEnumerator LoadingSceneRealProgress(string sceneName)
    {

        // Keeps the loading screen up for at least one second before the load starts.
        yield return new WaitForSeconds(1.0f);
        //load scene async
        sceneAO = SceneManager.LoadSceneAsync(sceneName);

        //stop scene from showing immediately
        sceneAO.allowSceneActivation = false;

        //have coroutine wait until async progress is completed
        while (!sceneAO.isDone)
        {
            //update the loading bar value to the actual load .progress - 0.1f to 1f
            loadingProgbar.fillAmount = sceneAO.progress;

            //check to see if load progress has been 90% (done uploading)
            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
            {
                //Since the actual full progress available is 90%, the app will always stop at 90%
                //so we will force it to be 100% if 90% has been reached, allee ooppp
                loadingProgbar.fillAmount = 1f;

                //turn sceneAO flag to allow activation to true
                sceneAO.allowSceneActivation = true;

                //we are DONE!
            }

            //wait until the next frame to continue
            yield return null;
        }

    }
}
