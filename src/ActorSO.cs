/*
 * Asset storing a speaker's display name and portrait for dialogue lines.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ActorSO", menuName = "Dialogue/NPC")]

public class ActorSO : ScriptableObject
{
    public string actorName;
    public Sprite portrait;

   
}
