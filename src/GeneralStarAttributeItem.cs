/*
 * Holds the name, value and bonus labels for one attribute row.
 */
using UnityEngine;

public class GeneralStarAttributeItem : MonoBehaviour
{
    public UILabel labelAttributeName;
    public UILabel labelAttributeValue;
    public UILabel labelAttributeValueAdd;
}
