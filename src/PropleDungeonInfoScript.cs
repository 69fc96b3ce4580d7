/*
 * One entry in the dungeon choice list. Setting Response shows the dungeon name and loads an icon
 * texture picked by that name, and a selection forwards the dungeon to the parent list held in
 * mParnt.
 */
using UnityEngine;
using com.think.messages;

public class PropleDungeonInfoScript : MonoBehaviour {

    /// <summary>
    /// Flat pairs: each even index holds a dungeon name, and the index after it holds that
    /// dungeon's icon name.
    /// </summary>
    private string[] NAMES = { "黄巾会战", "11014", "司隶会战", "11048", "徐州会战", "11063", "青州会战", "11081", 
    "西凉会战", "11099", "冀州会战", "11117", "雍州会战", "11135", "南蛮会战", "11153", "荆州会战",
    "11171", "幽州会战", "11189", "扬州会战", "11207", "越州会战", "11225", "怀州会战", "11243",
    "并州会战", "11260", "益州会战", "11040", "交州会战", "11295" };

    DungeonWarResponse response;

    public DungeonWarResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelDungeonName.text = response.Dungeon_name;
            // A new material is created on every assignment and textured from Look/ plus the icon
            // name.
            Material m = new Material(Shader.Find("Unlit/Transparent Colored"));

            m.mainTexture = Utils.LoadTextureAsResource("Look/" +
                    GetGeneralIconByDungeonName(response.Dungeon_name));
            textureGeneralIcon.material = m;
        }
    }

    public PropleDungeonListScript mParnt
    {
        get;
        set;
    }

    void OnSelection()
    {
        mParnt.OnSelectionDungeon(Response);
    }


    private string GetGeneralIconByDungeonName(string dungeonName)
    {
        // Example: "司隶会战" matches NAMES[2], so NAMES[3] = "11048" is returned. Names not listed
        // fall back to "12258".
        int length = NAMES.Length / 2;
        for (int i = 0; i < length; i++)
        {
            if (dungeonName == NAMES[i * 2])
            {
                return NAMES[i * 2 + 1];
            }
        }
        return "12258";
    }

    public UILabel labelDungeonName;
    public UITexture textureGeneralIcon;
}
