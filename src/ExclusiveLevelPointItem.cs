/*
 * Component whose Start and Update hooks are empty, so it adds no behaviour.
 */
using UnityEngine;
using com.think.messages;
using com.think.data.cache.player;

public class ExclusiveLevelPointItem : MonoBehaviour {
    
    void Start () {
	
	}

    void Update () {
	
	}
}
