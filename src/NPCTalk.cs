/*
 * Starts this object's dialogue when the Player-tagged object comes within talkRange, and hides
 * the canvas when it walks away. While talking, Enter presses are passed on to the shared
 * DialogueManager, and both stop once the ending has begun.
 */
using UnityEngine;

public class NPCTalk : MonoBehaviour
{
    public DialogueSO dialogue;
    public GameObject dialogueCanvas;
    public float talkRange = 2f;
    private Transform player;
    private bool isTalking;

    void Start()
    {
        // Needs an object tagged Player when the scene starts, because Update reads its position
        // each frame.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        dialogueCanvas.SetActive(false);
    }

    void Update()
    {
      
        if (dialogueCanvas == null)
            return;

       
        // Vector2.Distance drops z, so only the x and y positions count.
        float dist = Vector2.Distance(transform.position, player.position);

        
        // isTalking keeps this from restarting the dialogue every frame. Leaving range and coming
        // back starts it again from the first line.
        if (dist <= talkRange && !isTalking && !DialogueManager.instance.isEnding)
        {
            isTalking = true;
            dialogueCanvas.SetActive(true);          
            DialogueManager.instance.StartDialogue(dialogue);
        }
        else if (dist > talkRange && isTalking)
        {
            isTalking = false;
            dialogueCanvas.SetActive(false);        
        }

        // Next line with Enter
        if (isTalking && Input.GetKeyDown(KeyCode.Return) && !DialogueManager.instance.isEnding)
            DialogueManager.instance.NextLine();
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        // Draws talkRange in the editor so the trigger distance can be seen.
        Gizmos.DrawWireSphere(transform.position, talkRange);
    }
}
