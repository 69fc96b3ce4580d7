/*
 * Drives the monster-choice screen of an exclusive level. A repeating marquee moves the first
 * effect across the choice items and dims every flag except the current one until a choice is
 * made. ExclusiveLevelSelectItem then calls CanelMarqueeFx, which stops the marquee and gathers
 * all effects on that item. The later DoorsMonsterResponse shows the outcome, slides in a
 * description, requests the fight after two seconds and sends a refresh request once the fight
 * screen returns.
 */
using com.think.data.MixedRule;
using com.think.messages;
using UnityEngine;

public class ExclusiveLevelSelect : SceneViewer
{
    public UILabel mCurrenLevel;

    public ExclusiveLevelSelectItem[] selectItems;

    public UISprite[] mFlagSpr;

    public GameObject[] m_FXs;

    [RangeAttribute(0, 5)]
    public float marqueeTime = 1;

    [HideInInspector]
    public int CurrentSelectId; //当前挑战的是第几个怪（1～3）

    public UILabel mLblDesc;

    public static ExclusiveLevelSelect Instance = null;

    public static bool Exit { get { return Instance != null; } }

    private DoorsMonsterResponse response;

    /// <summary>
    /// One start position per choice item, used by the effect named 70033 when it drops by 300
    /// units.
    /// </summary>
    private Vector3[] m_FxPos = new Vector3[]{ new Vector3(-363,103,-1), new Vector3(0,103,-1), new Vector3(370,103,-1)};
    public void Init(int level)
    {
        mCurrenLevel.text = level.ToString();
    }

    /// <summary>
    /// The item the marquee highlights next. It wraps to 0 after the last item.
    /// </summary>
    private int _index = 0;
    public DoorsMonsterResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // CurrentSelectId is 1-based and set by the clicked item, so choice 2 updates
            // selectItems[1].
            selectItems[CurrentSelectId - 1].SetResult(response.Image_type);
            // Image_type 1 picks rule content 5; any other value picks content 4.
            mLblDesc.text = MixedRuleManager.instance.GetContentById(response.Image_type == 1 ? 5 : 4);
            TweenPosition tp = mLblDesc.gameObject.AddComponent<TweenPosition>();
            tp.from = new Vector3(0, -600f, 0);
            tp.to = new Vector3(0, -268f, -0.5f);
            tp.duration = 0.5f;
            Invoke("SendToFight", 2f);

            // The refresh request goes out only when the fight result screen raises its back
            // event.
            FightResultOperationScript2.FightBackToDoEvent += new FightBackToDo(SendToRefresh);
        }
    }

    public void SetAllItemDisable()
    {
        for (int i = 0; i < selectItems.Length; i++)
        {
            selectItems[i].gameObject.collider.enabled = false;
        }
    }

    private void SendToFight()
    {
        RequestFactory.SendDoorsRequest(2);
    }

    private void SendToRefresh()
    {
        RequestFactory.SendDoorsRequest(0);
    }

    protected override void _OnAwake()
    {
        base._OnAwake();
        Instance = this;
    }

    protected override void _OnDestroy()
    {
        base._OnDestroy();
        Instance = null;
    }
    protected override void _OnStart() //基础面板动画显示过程中调用
    {
        base._OnStart();
        // The first marquee step runs after 1 second, then every marqueeTime seconds.
        InvokeRepeating("MarqueeFx", 1, marqueeTime);
        //选项动画效果，startswith 有bug,特效名称要区分清楚

        for (int i = 1; i < m_FXs.Length; i++)
        {
            if (m_FXs[i].activeSelf)
                m_FXs[i].SetActive(false);
        }
    }

    private void MarqueeFx()
    {
        if (!m_FXs[0].activeSelf)
            m_FXs[0].SetActive(true);
        m_FXs[0].transform.position = selectItems[_index].transform.position;
        m_FXs[0].transform.AddLocalPositionZ(-1);
        m_FXs[0].transform.SetLocalPositionY(0);

        mFlagSpr[_index].color = Color.white;
        for (int i = 0; i < mFlagSpr.Length; i++)
        {
            if (i == _index)
                continue;
            // Flags other than the current one get grey 180,180,180 at full alpha.
            mFlagSpr[i].color = MyTool.GetColor(180f, 180f, 180f, 255);
        }

        _index++; //循环的循环变量是多少无所谓，只要他能在下一次循环开始时刻加一位就行
        if (_index >= selectItems.Length)
            _index = 0;
    }

    public void CanelMarqueeFx(int index)
    {
        if (IsInvoking("MarqueeFx"))
            CancelInvoke("MarqueeFx");

        //选项动画效果，startswith 有bug,特效名称要区分清楚
        for (int i = 0; i < m_FXs.Length; i++)
        {
            if (!m_FXs[i].activeSelf)
                m_FXs[i].SetActive(true);
            m_FXs[i].transform.position = selectItems[index].transform.position;
            m_FXs[i].transform.AddLocalPositionZ(-1);
            if (m_FXs[i].name == "70032")
            {
                m_FXs[i].transform.SetPositionY(0);
            }
            if (m_FXs[i].name == "70033")
            {
                TweenPosition tp = m_FXs[i].AddComponent<TweenPosition>();
                tp.from = m_FxPos[index];
                tp.to = m_FxPos[index] + new Vector3(0, -300, -1);
                tp.duration = 0.3f;
            }
            if (m_FXs[i].name == "70034")
            {
                m_FXs[i].transform.SetPositionY(0);
                m_FXs[i].transform.AddLocalPositionX(-15);
            }
        }
    }
}
