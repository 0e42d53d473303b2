/*
 * Asset holding an ordered array of lines, each pairing a speaker asset with the text
 * DialogueManager displays.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DialogueSO", menuName = "Dialogue/DialogueNode")]

public class DialogueSO : ScriptableObject
{
    public Dialogueline[] lines;


}

[System.Serializable]
public class Dialogueline
{
    public ActorSO speaker;
    [TextArea(3, 5)]
    public string text;
}
