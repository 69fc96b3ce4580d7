/*
 * Lists generals as checkbox rows in a grid. When a row is checked, the inherited Response is set
 * to that row's general. Assigning generals destroys any existing rows, then instantiates one row
 * per entry from prefab 5001. Only the first row starts checked, so the view opens with that
 * general selected.
 */
using System.Collections.Generic;
using com.think.data.prefab;
using com.think.messages;
using UnityEngine;

public class GeneralListAttributeViewScript : GeneralAttributeViewScript
{
    public UIGrid grid;
    private List<GeneralListItemViewScript> gLs;

    public List<GeneralResponse> generals
    {
        set
        {
            if (gLs == null)
            {
                gLs = new List<GeneralListItemViewScript>();
            }
            else
            {
                foreach (GeneralListItemViewScript gL in gLs)
                {
                    // Destroyed immediately, so the old rows are gone before new children are
                    // added to the grid.
                    DestroyImmediate(gL.gameObject);
                }
                gLs.Clear();
            }
        	
            Object gO = PrefabComponentManager.instance.GetPrefabComponent(5001);
            int i = 0;
            foreach (GeneralResponse general in value)
            {
                gLs.Add(Inst(general, gO, i++ == 0));
            }
        }
    }
    /// <summary>
    /// Reuses the GeneralListItemViewScript found in the prefab, or adds one, and routes its
    /// selection back here through OnSelectionGeneral.
    /// </summary>
    GeneralListItemViewScript Inst(GeneralResponse general, Object gO, bool isCheck)
    {
        GameObject go = Utils.getInst(grid.gameObject, gO);
        GeneralListItemViewScript script = go.GetComponentInChildren<GeneralListItemViewScript>();
        if (script == null)
        {
            script = go.AddComponent<GeneralListItemViewScript>();
        }
        script.EventReceiver = this.gameObject;
        script.FunctionName = "OnSelectionGeneral";
        script.Response = general;
        script.ShowSpecialty = false;
        script.SkipDragSelf = true;

        UICheckbox checkbox = go.GetComponentInChildren<UICheckbox>();
        // The row itself receives checkbox changes, so its OnActivate forwards the selection. A
        // shared radioButtonRoot makes all rows one radio group: checking one unchecks the rest.
        checkbox.eventReceiver = go;
        checkbox.radioButtonRoot = gameObject.transform;
        checkbox.isChecked = isCheck;
        return script;
    }
    void OnSelectionGeneral(GeneralResponse gR)
    {
        Response = gR;
    }
}
