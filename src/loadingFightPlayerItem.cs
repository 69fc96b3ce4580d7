/*
 * Shows one side's panel on the fight loading screen. InitView must run before SetGeneralIcon. It
 * collects the portrait textures, background sprites and star anchors from three child containers
 * and sorts each list by object name, so index i is the same slot in all three. It also hides the
 * backgrounds and sets the main portrait from the player's icon or from a fixed monster texture.
 * SetGeneralIcon then fills one slot with an icon, shows and tints its background, and adds a star
 * prefab when starLv is positive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.think.data.cache.player;
using com.think.data.prefab;

public class loadingFightPlayerItem : MonoBehaviour {
    private List<UITexture> frontTextures;
    private List<UISprite> spriteBackgrounds;
    private List<Transform> spriteStars;
    public bool IsPlayer;
    public UILabel labelName;
    public LoadingFightViewer2 MParnt;
    public UITexture textPlayer;
    public Transform fontTrans;
    public Transform backTrans;
    public Transform starTrans;
    public GameObject parentAdviserBackground;

    public void InitView() {
        int count = fontTrans.transform.childCount;
        frontTextures = new List<UITexture>();
        for (int i = 0; i < count; i++) {
            frontTextures.Add(fontTrans.GetChild(i).GetComponent<UITexture>());
        }
        // Slot order follows a string comparison of child names, not hierarchy order, so a child
        // named item10 sorts before item2.
        frontTextures.Sort(SortByNameTrans);
        count = backTrans.transform.childCount;
        spriteBackgrounds = new List<UISprite>();
        for (int i = 0; i < count; i++) {
            spriteBackgrounds.Add(backTrans.GetChild(i).GetComponent<UISprite>());
        }
        spriteBackgrounds.Sort(SortByNameTrans2);
        // Hides at most as many backgrounds as there are textures. Any extra backgrounds keep
        // their authored state.
        for (int i = 0, j = 0, length1 = frontTextures.Count, length2 = spriteBackgrounds.Count; i < length1 && j < length2; i++, j++) {
            Utils.SetActive(spriteBackgrounds[i].gameObject, false);
        }

        count = starTrans.transform.childCount;
        spriteStars = new List<Transform>();
        for (int i = 0; i < count; i++) {
            spriteStars.Add(starTrans.GetChild(i));
        }
        spriteStars.Sort(SortByNameTrans3);
        Texture tempt = null;
        if (IsPlayer) {
            tempt = Utils.LoadTextureAsResource("Login/Player-" + PlayerManager.instance.Icon);
        } else {
            // The non-player side always shows the same monster texture.
            tempt = Utils.LoadTextureAsResource("pve/Monster/15000");
        }
        textPlayer.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        textPlayer.material.mainTexture = tempt;
    }

    public static int SortByNameTrans(UITexture a, UITexture b) {
        return string.Compare(a.name, b.name);
    }

    public static int SortByNameTrans2(UISprite a, UISprite b) {
        return string.Compare(a.name, b.name);
    }

    public static int SortByNameTrans3(Transform a, Transform b) {
        return string.Compare(a.name, b.name);
    }

    public void showAdviserBackground() {
        Utils.SetActive(parentAdviserBackground, true);
    }

    public void SetGeneralIcon(int index, int icon, Color color, int starLv) {
        // An icon of 0 falls back to 11600.
        if (icon == 0) icon = 11600;
        // Each list is bounds-checked on its own, so an index beyond one list still fills the
        // slots the others have.
        if (index < frontTextures.Count) {
            Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
            mat.mainTexture = Utils.LoadTextureAsResource("Look/" + icon);
            frontTextures[index].material = mat;
        }
        if (index < spriteBackgrounds.Count) {
            Utils.SetActive(spriteBackgrounds[index].gameObject, true);
            spriteBackgrounds[index].color = color;
        }
        if (index < spriteStars.Count) {
            if (starLv > 0) {
                // Every call instantiates a new star prefab under the anchor. A starLv of 0 or
                // less adds nothing.
                GameObject tempt = Utils.getInst(spriteStars[index].gameObject, PrefabComponentManager.instance.GetPrefabComponent(8106));
                GeneralStar gs = tempt.GetComponent<GeneralStar>();
                if (gs != null) {
                    gs.Star = starLv;
                }
            }
        }
    }
}
