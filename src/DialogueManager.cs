/*
 * Shows one dialogue line at a time from a DialogueSO in the UI, and ends the game when the
 * cutscene dialogue runs out. StartDialogue resets the position and shows the first line. Each
 * NextLine call shows the next line. Once the last line of cutsceneDialogue has been passed,
 * isEnding is set and a timed fade sequence plays, ending on endScreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DialogueManager : MonoBehaviour
{
    public static DialogueManager instance;
    public bool isEnding = false;
    public TMP_Text waitingText;


    [Header("UI References")]
    public Image portrait;
    public TMP_Text actorName;
    public TMP_Text dialogueText;
    public GameObject dialogueCanvas;

    [Header("Ending")]
    public GameObject fadeCanvas;
    public TMP_Text dotsText;
    public GameObject endScreen;
    public DialogueSO cutsceneDialogue;

    public DialogueSO currentDialogue;
    private int dialogueIndex;

    void Awake()
    {
        // Only the first instance is kept; a later duplicate destroys just its own component.
        if (instance == null) instance = this;
        else Destroy(this);
    }

   
    public void StartDialogue(DialogueSO dialogue)
    {
        currentDialogue = dialogue;
        dialogueIndex = 0;
        ShowDialogue();
    }

    public void NextLine()
    {
        // dialogueIndex always points one past the line on screen, so with 3 lines the fourth call
        // lands here. Any dialogue other than the cutscene simply stays on its last line.
        if (dialogueIndex >= currentDialogue.lines.Length)
        {
            if (currentDialogue == cutsceneDialogue)
            {
                isEnding = true;
                dialogueCanvas.SetActive(false);
                fadeCanvas.SetActive(true);
                StartCoroutine(EndGame());
            }
            return;
        }

        ShowDialogue();
    }

    /// <summary>
    /// Cycles the dots twice over 6 seconds, waits 4 more, shows waitingText for 3, then shows
    /// endScreen after another second, about 14 seconds in all.
    /// </summary>
    IEnumerator EndGame()
    {
        for (int i = 0; i < 2; i++)
        {
            yield return new WaitForSeconds(1f);
            dotsText.text = ".";
            yield return new WaitForSeconds(1f);
            dotsText.text = "..";
            yield return new WaitForSeconds(1f);
            dotsText.text = "...";
        }

        yield return new WaitForSeconds(3f);
        dotsText.text = "";
        yield return new WaitForSeconds(1f);
        waitingText.gameObject.SetActive(true);

        yield return new WaitForSeconds(3f);
        waitingText.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);

        endScreen.SetActive(true);
    }
    void ShowDialogue()
    {
        // Guards the array access when a dialogue has no lines.
        if (dialogueIndex >= currentDialogue.lines.Length)
            return;

        Dialogueline line = currentDialogue.lines[dialogueIndex];
        portrait.sprite = line.speaker.portrait;
        actorName.text = line.speaker.actorName;
        dialogueText.text = line.text;

        dialogueIndex++;
    }
}
