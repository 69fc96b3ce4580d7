/*
 * Shows a general's troop type: a kind label, soldier figures loaded under each transform in
 * textures, an optional effect prefab, and an icon on a trait-coloured background. Setting
 * Response fills the label and sets Category_id. Category_id rebuilds the soldier figures when the
 * category changes, or on first load. Once ActivateFrame is turned on, UpdateFrame alternates
 * every soldier's Attack state on a repeating timer. The soldier figures, the icon material and
 * the effect object are owned here and destroyed when replaced.
 */
using System;
using UnityEngine;
using com.think.data.prefab;
using com.think.manager.solider;
using com.think.messages;

public class GeneralSoliderViewScript : MonoBehaviour
{
    private const string Kind = "兵种:";

    //需要更新的texture
    public Transform[] textures;
    public Transform transGeneral;
    public UILabel labelSoliderKind;
    public Transform transEffect;
    public UISprite spriteIconBackground;
    public UISprite spriteFire;
    public UITexture spriteIcon;

    /// <summary>
    /// Passed to every SoliderGroup load, so it must be set before Category_id or GeneralId to
    /// affect them.
    /// </summary>
    public bool IsEnemy = true;
    private SigleSoliderItem[] soliders = null;
	
    private bool activateFrame = false;
    /// <summary>
    /// Read when the timer starts, so a later change leaves a running timer unchanged.
    /// </summary>
    public float frameWaitTime = 8;

    private int countFrame = 0;
	
    private short category_id = 0;
    /// <summary>
    /// Starts at 254, so the first assignment of any other value, including 0, runs the setter
    /// body.
    /// </summary>
    private byte generalEffectType = 254;
    private GameObject objEffect;
    private Material iconMaterial;

    public GeneralResponse Response
    {
        set
        {
            Init(value);
        }
    }
    public bool ActivateFrame
    {
        set
        {
            // A one-way switch: only false to true does anything, and setting false is ignored.
            // Without soldiers yet, the timer is started later by Category_id.
            if (!activateFrame && value)
            {
                activateFrame = value;
                if (activateFrame && soliders != null)
                {
                    InvokeRepeating("UpdateFrame", 2, frameWaitTime);
                }
            }
        }
    }
    public void SetGeneralInfo(string iconName, byte Category_type, bool IsMaxDander)
    {
        if (Category_type > 0) {
            spriteIconBackground.color = Color_.GetTraitColor(Category_type);
        }
        Utils.SetActive(spriteFire.gameObject, IsMaxDander);
        if (spriteIcon != null) {
            
            // Builds a new material per call from the texture at Resources "Look/<iconName>". The
            // previous material is destroyed only after the new one is assigned.
            var iconTexture = Resources.Load("Look/"+iconName);
            var mat=new Material(Shader.Find("Unlit/Transparent Colored"));
            mat.mainTexture = iconTexture as Texture;
            spriteIcon.material = mat;
            if (iconMaterial != null)
            {
                Destroy(iconMaterial);
            }
            iconMaterial = mat;

        }
        
    }

    /// <summary>
    /// Needs soliders to be non-null. Timers start only when it is, and the timer is cancelled
    /// before soliders is cleared.
    /// </summary>
    private void UpdateFrame()
    {
        for (int i = 0, j = soliders.Length; i < j; i++)
        {
            soliders[i].setState("Attack", countFrame == 1);
        }
        // countFrame alternates 0 and 1, so ticks set Attack to false, true, false and so on.
        countFrame = (countFrame + 1) % 2;
    }
    void Init(GeneralResponse response)
    {
        if (response == null)
        {
            // A null response resets the label to its prefix and hides every holder. Loaded
            // soldiers are left in place.
            if (labelSoliderKind!=null)
            {
                labelSoliderKind.text = Kind;
            }
            foreach (Transform t in textures)
            {
                Utils.SetActive(t.gameObject, false);
            }
        }else{
            foreach (Transform t in textures)
            {
                Utils.SetActive(t.gameObject, true);
            }
            if (labelSoliderKind!=null)
            {
                labelSoliderKind.text = Kind + response.Category;
            }
            Category_id = (short)response.Category_id;
        }
    }

    public short GeneralId
    {
        set
        {
            if (transGeneral != null)
            {
                SoliderItem soliderItem = SoliderManager.instance.getSoliderItem(value);
                if (soliderItem != null)
                {
                    SoliderGroup.loadSoliderItem(transGeneral.transform, soliderItem.Image, IsEnemy);
                }
            }
        }
    }
    public short Category_id
    {
        get
        {
            return category_id;
        }
        // With soldiers loaded and an equal value, nothing happens. Otherwise the timer is
        // cancelled, every figure is destroyed, and the manager's texture cache is cleared. The
        // first load runs even when the value matches the default 0.
        set
        {
            if (soliders != null)
            {
                if (category_id == value)
                {
                    return;
                }
                CancelInvoke("UpdateFrame");
                for(int i = 0 , j = soliders.Length; i < j; i++)
                {
                    Utils.SetActive(soliders[i].gameObject,false);
                    Destroy(soliders[i].gameObject);
                }
                SoliderManager.instance.clearSoliderTexture();
                soliders = null;
            }
            category_id = value;
            SoliderItem soliderItem = SoliderManager.instance.getSoliderItem(value);
            // An unknown category leaves soliders null, so no timer is restarted.
            if (soliderItem != null)
            {
                int textureLength = textures.Length;
                soliders = new SigleSoliderItem[textureLength];
                for (int i = 0; i < textureLength;i++ )
                {
                    // Each holder is forced onto the Default layer before its figure is loaded.
                    textures[i].gameObject.layer = LayerMask.NameToLayer("Default");
                    soliders[i] = SoliderGroup.loadSoliderItem(textures[i].transform, soliderItem.Image, IsEnemy);
                }
                if (activateFrame)
                {
                    InvokeRepeating("UpdateFrame", 2, frameWaitTime);
                }
            }
        }
    }
    public byte GeneralEffectType
    {
        set
        {
            // Only a changed value swaps the effect. The old object is destroyed, and a positive
            // type loads prefab WEIPAI_EFFECT + type - 1, so type 1 uses WEIPAI_EFFECT itself and
            // 0 only removes. Without transEffect, the value is only stored.
            if (generalEffectType != value)
            {
                generalEffectType = value;
                if (transEffect)
                {
                    if (objEffect != null)
                    {
                        Utils.SetActive(objEffect.gameObject, false);
                        DestroyImmediate(objEffect);
                        objEffect = null;
                    }

                    if (generalEffectType>0){
                        UnityEngine.Object effectObject = PrefabComponentManager.instance.GetPrefabComponent(Param.WEIPAI_EFFECT+generalEffectType-1);
                        if (effectObject != null)
                        {
                            objEffect = Utils.getInst(transEffect.gameObject,effectObject);
                        }
                    }       
                }
            }
        }
    }
}
