/*
 * Plays a cutscene prefab as a series of steps, where each child of the prefab is one step.
 * ShowCutScene makes an instance, hides every step and calls AdvanceCutScene, and each later click
 * on this panel calls it again. Each advance fades in the next step, shows its localized dialogue
 * and may play its audio clip. Advancing past the last step publishes the end event and destroys
 * the instance after 0.7 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CutSceneControl : BaseGameSystem, IPointerClickHandler
{
    CutSceneDialogue cutScene;
    /// <summary>
    /// The prefab passed to ShowCutScene, not the instance, and it is the object sent with the
    /// shown and ended events.
    /// </summary>
    GameObject cutSceneObj;
    public Transform cutsceneHolder;
    public GameObject dialoguePanel;
    public string sceneID;
    int currentStep;
    /// <summary>
    /// Seconds left before the next click may advance, set to 3 on each step.
    /// </summary>
    float advanceTimer;
    private void Start()
    {
        dialoguePanel.SetActive(false);
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (advanceTimer > 0)
            advanceTimer -= Time.deltaTime;
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ShowCutScene(GameObject cutScenePrefab, string sceneID)
    {
        this.sceneID = sceneID;
        cutSceneObj = cutScenePrefab;
        gameObject.SetActive(true);

        var cutsceneObject = Instantiate(cutScenePrefab, cutsceneHolder);
        cutScene = cutsceneObject.GetComponent<CutSceneDialogue>();
        // Sibling index 0 puts the cutscene behind the holder's other children, such as the
        // dialogue panel if it shares that parent.
        cutScene.transform.SetSiblingIndex(0);
        cutScene.gameObject.SetActive(true);
        // Starts at -1 so the first AdvanceCutScene call shows step 0.
        currentStep = -1;
        foreach (Transform cutSceneStep in cutScene.transform)
        {
            cutSceneStep.gameObject.SetActive(false);
        }
        AdvanceCutScene();
        GC().Bus.Publish(new CutSceneShownEvent(cutSceneObj));
    }

    public void AdvanceCutScene()
    {
        // The 3 s wait between steps applies only outside test mode and until the
        // tutorial-complete message has been handled.
        if (!GC().testMode && advanceTimer > 0 && !FindObjectOfType<TutorialControl>().HasDigestedMessageType(TutorialMessageType.TutorialComplete))
            return;
        Transform cutScenePanel = cutScene.transform;
        // Once the scene has ended, clicks before the cleanup do nothing.
        if (cutScenePanel.childCount <= currentStep)
            return;
        currentStep++;

        // Moving past the last child ends the scene, and currentStep then equals childCount, which
        // the guard above uses to ignore further clicks.
        if (cutScenePanel.childCount <= currentStep)
        {

            ShowDialogue("");
            cutScenePanel.gameObject.SetActive(false);
            GC().Bus.Publish(new CutSceneEndedEvent(cutSceneObj));
            LeanTween.delayedCall(0.7f, () =>
             {
                 Destroy(cutScene.gameObject);
                 gameObject.SetActive(false);
             });
            return;
        }

        foreach (Transform child in cutScenePanel)
        {

            // Only the child at the current step stays active.
            child.gameObject.SetActive(child.GetSiblingIndex() == currentStep);
        }
        var newStep = cutScenePanel.GetChild(currentStep).GetComponent<CanvasGroup>();
        newStep.alpha = 0;
        LeanTween.alphaCanvas(newStep, 1, 2).setEaseInOutSine();
        // Dialogue keys are the scene ID followed by the step number counted from 1, so step 0 of
        // scene "S" uses "S1".
        ShowDialogue(MS().GetLocalizedString(sceneID + (currentStep + 1).ToString()));


        if (cutScene.audioClips.Count > currentStep)
            AudioCon().PlaySoundSharedAfterDelay(cutScene.audioClips[currentStep], 1);
        advanceTimer = 3;
    }
    void ShowDialogue(string dialogueString)
    {
        // Turns a literal backslash-n in localized text into a real line break.
        dialogueString = dialogueString.Replace("\\n", "\n");
        var dialogueCanvas = dialoguePanel.GetComponent<CanvasGroup>();
        if (dialoguePanel.activeInHierarchy)
        {
            LeanTween.alphaCanvas(dialogueCanvas, 0, 0.3f).setEaseInOutSine();
        }
        // An empty string hides the panel, which is how the end of the scene clears it.
        dialoguePanel.SetActive(dialogueString != null && dialogueString != "");
        dialogueCanvas.alpha = 0;
        // The new text is swapped in at 0.3 s, after the fade-out, and the fade-in waits 2 s to
        // match the step's 2 s image fade.
        LeanTween.alphaCanvas(dialogueCanvas, 1, 0.4f).setEaseInOutSine().setDelay(2);
        LeanTween.delayedCall(0.3f, () =>
        {

            dialoguePanel.GetComponentInChildren<Text>().text = dialogueString;
        });

    }

    public void OnPointerClick(PointerEventData pointerEventData)
    {
        AdvanceCutScene();
    }


}
