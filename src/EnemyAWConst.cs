/*
 * Shared string constants. The first group are tag names to compare against GameObject tags, and
 * the second are Animator parameter names. Each value must exactly match the tag or parameter
 * spelling set in the editor.
 */
using UnityEngine;

public class EnemyAWConst : MonoBehaviour {

    // TAG
    public const string PLAYER  = "Player";
    public const string ENEMY   = "Enemy";
    public const string FIELD_EDGE = "FieldEdge";
    public const string FIELD_TOP = "FieldTop";
    public const string GROUND  = "Ground";
    public const string ENEMY_BOUNCING  = "EnemyBouncing";

    // ANIMATION_PARAM
    public const string WALK    = "Walk";
    public const string JUMP    = "Jump";
    public const string IDLE    = "Idle";
    public const string VERTICAL    = "Vertical";
    public const string HORIZONTAL  = "Horizontal";
    public const string SPEED       = "Speed";
    public const string SHOT        = "Shot";
    
}
