/*
 * A skill effect object that destroys itself destroyTime seconds (2 by default) after Start.
 */
using UnityEngine;

/// <summary>
/// 技能特效：skillTime后技能生效，destroyTime后销毁自己。
/// </summary>
public class SM_destroyThisTimedC : MonoBehaviour
{
    public float skillTime = 0.5f;
    public float destroyTime = 2f;

    void Start()
    {
        Destroy(gameObject, destroyTime);
    }
}
