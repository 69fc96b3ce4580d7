/*
 * Drives two mutually exclusive checkbox tabs found among the child UICheckbox components. Start
 * labels them from tableName, routes each one's change to OnActiveShiL or OnActiveJunL by method
 * name and checks the first. Each handler, when its own box is checked, rebuilds its content and
 * unchecks the other box.
 */
using UnityEngine;
using System.Collections.Generic;
using com.think.data.cache.player;

public class AttributeUiSetScript : MonoBehaviour, PlayerPropertyUpdater
{
    private string[] tableName = new string[]{"己方情报","军令"};
    private UICheckbox[] tables;
    public GameObject listItem;
    private List<GameObject> resourcesList;
    private int food;
    private int forces;
    private int exploit;
    private int prestige;
    private bool isRegiestSL = false;
    private bool isRegiestJL = false;
    void Start()
    {
        string[] funName = {"ShiL","JunL"};
        this.tables = gameObject.GetComponentsInChildren<UICheckbox>();
        int i = 0;
        // Index i walks tableName and funName, both with two entries, so more than two child
        // checkboxes would run past them.
        foreach (UICheckbox t in this.tables)
        {
            UILabel label = t.GetComponentInChildren<UILabel>();
            label.text = tableName[i];
            t.eventReceiver = gameObject;
            t.functionName ="OnActive"+funName[i];
            t.isChecked = i==0?true:false;
            i++;
        }
        resourcesList = new List<GameObject>();
	}
	
    public void UpdatePlayerProperty(Property p,object value)
    {
        
    }


    private void SetShiLUI()
    {
        DestroyShiLUI();
        if (this.isRegiestSL == false)
        {
            this.isRegiestSL = true;
        }
    }

    /// <summary>
    /// Destroys every object in resourcesList immediately; both tab builders call it first.
    /// </summary>
    private void DestroyShiLUI()
    {
        //删除产出item
        foreach (GameObject obj in resourcesList)
        {
            GameObject.DestroyImmediate(obj.gameObject);
        }
    }

    private void SetJunLUI()
    {
        DestroyShiLUI();
    }

    /// <summary>
    /// Parents the clone under parent with unit scale at local position v.
    /// </summary>
    private GameObject getInst(GameObject parent, GameObject prefab, Vector3 v)
    {
        GameObject go = Instantiate(prefab) as GameObject;
        go.transform.parent = parent.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = v;
        return go;
    }

    /// <summary>
    /// Returns the same object so calls can be chained.
    /// </summary>
    private GameObject setLabelStr(GameObject obj,string textStr)
    {
        UILabel label = obj.gameObject.GetComponentInChildren<UILabel>();
        label.text = textStr;
        return obj;
    }

    void OnActiveShiL()
    {
        // Acts only on the box that became checked; unchecking the other box fires its handler,
        // which does nothing because that box is now unchecked.
        if (this.tables[0].isChecked)
        {
            SetShiLUI();
            this.tables[1].isChecked = false;
        }
    }

    void OnActiveJunL()
    {
        if (this.tables[1].isChecked)
        {
            SetJunLUI();
            this.tables[0].isChecked = false;
        }
    }
}
