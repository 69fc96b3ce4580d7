/*
 * Fills a reward popup from a resource list: one DungeonReward item is created per entry under the
 * grid, which is then repositioned. The first background sprite is stretched to fit the list, and
 * closing only hides the popup.
 */
using UnityEngine;
using com.think.data.prefab;
using com.think.messages;

public class PointRewardScript : MonoBehaviour
{
    public UISprite[] spriteBackgound;
    public TweenScale tweenScale;
    public UIGrid grid;

    public ResourceListResponse Response
    {
        set
        {
            ResourceListResponse rlr = value;
            // The prefab is loaded from Resources on every assignment.
            Object oResource = Resources.Load("pve/prefab/DungeonReward");
            foreach (ResourceResponse rp in rlr.ListResponse)
            {
                GameObject go = Utils.getInst(grid.gameObject, oResource);
                DungeonReward dr = go.GetComponent<DungeonReward>();
                dr.Response = rp;
            }
            grid.Reposition();
            // The background grows 56 per entry beyond the first. For example, 3 rewards add 112
            // to its height, while 0 or 1 leave it unchanged.
            int count = rlr.ListResponse.Count - 1;
            if(count > 0)
            {
                Vector3 vAcle = spriteBackgound[0].transform.localScale;
                vAcle.y += count * 56;
                spriteBackgound[0].transform.localScale = vAcle;
            }
        }
    }

    private void OnCloseDetail()
    {
        Utils.SetActive(gameObject, false);
    }

}
