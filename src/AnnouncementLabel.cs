/*
 * Gives a label a click collider and drag support so it can scroll its panel.
 */
using UnityEngine;

public class AnnouncementLabel : MonoBehaviour
{
	void OnEnable()
	{
		NGUITools.AddWidgetCollider(this.gameObject);
		BoxCollider boxCollider = collider as BoxCollider;
		Vector3 center = boxCollider.center;
		// Moves the collider forward on z so it sits in front of the text.
		center.z = -1.5f;
		boxCollider.center = center;
		
		if(GetComponent<UIDragPanelContents>() == null)
			this.gameObject.AddComponent<UIDragPanelContents>();
	}
}
