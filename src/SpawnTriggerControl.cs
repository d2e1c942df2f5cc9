/*
 * Holds per-area spawn settings set in the editor. UFOSpawnControl copies them when the player's x
 * position enters the band that starts at this trigger's x.
 */
using UnityEngine;

//-----------------------------------------------------------------------
public class SpawnTriggerControl : MonoBehaviour
{
    public int _EnemyMaxTotal;
    public int _Enemy1Max;
    public int _Enemy2Max;
    public int _Enemy3Max;
    public int _Enemy7Max;
    public float _MeteorMax;
    public float _SpawnTime;
    public int[] _SpawnPattern;
    public float _DelayAfterPattern;
    public bool _SpawnRandomize;
    public float _InitialDelay;
    public float _ApproachOffset;
}
