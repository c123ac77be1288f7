/*
 * Steps a tutorial through five text panels by setting CanvasGroup alpha, with tutoStep recording
 * the current step from 1 to 5, and Start opens step 1. Each later step shows the panel, hides the
 * text of the step just before it and shows its own. Only one text is therefore visible when the
 * steps run in order.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    public int tutoStep;
    public GameObject tutorialPanel;
    public Text presentationText, moveToMineText, defenseText, cureText, researchText;

    // Start is called before the first frame update
    void Start()
    {
        Presentation();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Presentation()
    {
        // Alpha only changes visibility; the CanvasGroup's interactable and blocksRaycasts
        // settings stay as they are.
        tutorialPanel.GetComponent<CanvasGroup>().alpha = 1f;
        presentationText.GetComponent<CanvasGroup>().alpha = 1f;
        tutoStep = 1;
    }

    public void MoveToMine()
    {
        tutorialPanel.GetComponent<CanvasGroup>().alpha = 1f;
        presentationText.GetComponent<CanvasGroup>().alpha = 0f;
        moveToMineText.GetComponent<CanvasGroup>().alpha = 1f;
        tutoStep = 2;
    }

    public void Defense()
    {
        tutorialPanel.GetComponent<CanvasGroup>().alpha = 1f;
        moveToMineText.GetComponent<CanvasGroup>().alpha = 0f;
        defenseText.GetComponent<CanvasGroup>().alpha = 1f;
        tutoStep = 3;
    }

    public void Cure()
    {
        tutorialPanel.GetComponent<CanvasGroup>().alpha = 1f;
        defenseText.GetComponent<CanvasGroup>().alpha = 0f;
        cureText.GetComponent<CanvasGroup>().alpha = 1f;
        tutoStep = 4;
    }

    public void Research()
    {
        tutorialPanel.GetComponent<CanvasGroup>().alpha = 1f;
        cureText.GetComponent<CanvasGroup>().alpha = 0f;
        researchText.GetComponent<CanvasGroup>().alpha = 1f;
        tutoStep = 5;
    }
}
