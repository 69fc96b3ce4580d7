/*
 * Runs the recharge screen. Payment methods and their fee options come from the "pay" JSON config
 * through the nested lazy PayMethodLoader, filtered by GameInfo.instance.SdkType. Init builds one
 * radio item per method. Choosing a method rebuilds the fee table and input fields, and choosing a
 * fee or typing an amount sets currentPrice and the exchange text; OnPay then sends currentPrice
 * to the Android SDK or as a card request. SDKOperation stores an order id and asks for pay
 * records, ShowResult looks for that id in the record list, and PayMoneySuccess shows the bonus
 * tip.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using com.think.data.rule;
using com.think.manager.dialog;

public class PayViewer : SceneViewer
{
    public GameObject prefabMenuItem, prefabFeeItem;
    public UIGrid grid;
    public UITable table;
    public UIInput inputCardNo, inputPassword, inputPrice;
    public UILabel labelMethod, labelRate;
    public UIButtonEventScript buttonHelp;

    /// <summary>
    /// Method last chosen in OnSelectionPayMethod. Its Rate drives the exchange text and the
    /// success tip, and its Type picks the OnPay branch. It stays null until a method is selected.
    /// </summary>
    private PayMethod current;
    /// <summary>
    /// Checkboxes of the fixed-price fees of the current method, kept so OnSubmit can uncheck them
    /// when a custom amount is typed.
    /// </summary>
    private List<UICheckbox> fees = new List<UICheckbox>();
    /// <summary>
    /// Type of the method last shown. OnSelectionPayMethod ignores a method of the same type, so
    /// clicking the selected method again keeps its fee table.
    /// </summary>
    private int lastPmType = 0;
    /// <summary>
    /// % is replaced by the method name.
    /// </summary>
    private readonly string METHOD = "当前选择方式：[000000]%";
    /// <summary>
    /// % becomes the price and # becomes the price times current.Rate.
    /// </summary>
    private readonly string RATE = "%元可兑换[ff2400]#[-]个元宝";
    /// <summary>
    /// Amount that OnPay charges. It is set only through replaceRateText, so it stays 0 until a fee
    /// is chosen or an amount is submitted.
    /// </summary>
    private int currentPrice;
    /// <summary>
    /// Set in _OnStart. PayMoneySuccess reads current through this reference.
    /// </summary>
    private static PayViewer payViewer = null;
    /// <summary>
    /// Order id handed over by SDKOperation and matched against pay record entries in ShowResult.
    /// </summary>
    private string _oraderNumber = string.Empty;

    protected override void _OnStart()
    {
        base._OnStart();

        payViewer = this;

        Init();
    }

    public void PayMoneySuccess()
    {
        // The tip is built only when no general dialog viewer is open; the gold refresh request
        // below is sent either way.
        if (null == SceneManager.Instance.getSceneViewer<DialogManageView>((int)DialogManageView.TYPE.GENERAL))
        {
        //比例
        int proportion = RuleManager.instance.returnproportion;

        //充值提示
        string text = RuleManager.instance.buysuccessfultip;

        Debug.Log(text + "充值提示文本-------------------------------------------");

        // Example: with AndroidGameSdk.currentPrice 10 and Rate 10, aa is 100. With proportion 20,
        // cc is 100 * 20 / 100 = 20 and giveaway is 120. The price here is the SDK's, not this
        // screen's currentPrice.
        float aa = AndroidGameSdk.currentPrice * payViewer.current.Rate;
        float cc = aa * (float)proportion / 100;

        float giveaway = aa + cc;

        // The tip text carries the placeholders aa, bb, cc and dd; both bb and dd receive the
        // proportion.
        text = text.Replace("aa", aa.ToString());
        text = text.Replace("bb", proportion.ToString());
        text = text.Replace("cc", cc.ToString());
        text = text.Replace("dd", proportion.ToString());


        Debug.Log(text + "充值提示文本-----222---22-----------------------------------");

        DialogManager.instance.OpenDialog(text);

        // MainUI receives the total including the bonus.
        MainUI.SdkCallBackDisplay(giveaway);
    }

        RequestFactory.SendOtherRequest((byte)OtherType.OTHER_TYPE_RECORD_GOLD, string.Empty);
       
    }

    public void UpdateGold()
    {
        RequestFactory.SendOtherRequest((byte)OtherType.OTHER_TYPE_RECORD_GOLD, string.Empty);
    }

    public void SDKOperation(object oraderId)
    {
        // A non-string argument becomes null through the as cast.
        _oraderNumber = oraderId as string;

        // Flag raised before asking for pay records and lowered again in ShowResult.
        GameCache.isSDKRequest = true;
        RequestFactory.sendYeePayRequest(2, 0, 0, null, null);
    }

    public void ShowResult(com.think.messages.PayRecordListResponse resp)
    {
        // Entries are matched by substring, so a record only needs to contain the order id
        // somewhere in its text.
        foreach (string item in resp.PayRecordList)
        {
            if (item.Contains(_oraderNumber))
            {
                PayMoneySuccess();
                // Stopping at the first match shows the tip at most once per record list.
                break;
            }
        }

        GameCache.isSDKRequest = false;
    }

    protected override void _OnDestroy()
    {
        RequestFactory.SendOtherRequest((byte)OtherType.OTHER_TYPE_RECORD_GOLD, string.Empty);
        if (GameInfo.instance.SdkType == 1065)
        {
            AndroidGameSdk.enterUI(502, null, null);
        }
        // Assigning null drops the cached list, so the next Init reloads and refilters the JSON.
        PayMethodLoader.instance.PayMethodList = null;
        base._OnDestroy();
    }

    private void Init()
    {
        // Reading this property triggers the lazy JSON load on first use.
        List<PayMethod> pmList = PayMethodLoader.instance.PayMethodList;

        if (grid != null)
        {
            UICheckbox checkBox = null;

            foreach (PayMethod pm in pmList)
            {
                GameObject o = Utils.getInst(grid.gameObject, prefabMenuItem);
                UICheckbox cb = o.GetComponent<UICheckbox>();
                // All menu items share grid.transform as radio root, so only one can be checked at
                // a time.
                cb.radioButtonRoot = grid.transform;
                PayMenuItem payMenuItem = o.GetComponent<PayMenuItem>();
                payMenuItem.ParentViewer = this;
                payMenuItem.PayMethod = pm;

                if (pm.IsDefault)
                {
                    checkBox = cb;
                }
            }

            grid.Reposition();

            // If no method is flagged IsDefault, nothing is checked here.
            if (checkBox != null)
            {
                checkBox.isChecked = true;
            }
        }
        else if (grid == null)
        {
            // Without a grid there is no menu, so the first loaded method is selected directly.
            OnSelectionPayMethod(pmList[0]);
        }
    }

    public void OnSelectionPayMethod(PayMethod pm)
    {
        if (lastPmType != pm.Type)
        {
            lastPmType = pm.Type;
            current = pm;
            string method = METHOD.Replace("%", pm.Name);
            if (labelMethod != null)
            {
                labelMethod.text = method;
            }
            // The exchange text stays empty until a fee or amount is chosen for the new method.
            labelRate.text = string.Empty;
            bool hasDiy = false;

            // Old fee items are hidden as well as destroyed. Unity defers Destroy to the end of
            // the frame, so the children stay in place for GetChild(i) while hidden.
            int count = table.transform.GetChildCount();
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    Utils.SetActive(table.transform.GetChild(i).gameObject, false);
                    Destroy(table.transform.GetChild(i).gameObject);
                }
            }
            fees.Clear();
            UICheckbox checkBox = null;
            foreach (PayFee fee in pm.fees)
            {
                // Type 1 fees become fixed-price checkboxes. A Type 2 fee adds no item and only
                // marks that a custom amount may be typed. Other types are ignored.
                if (fee.Type == 1)
                {
                    GameObject o = Utils.getInst(table.gameObject, prefabFeeItem);
                    UICheckbox cb = o.GetComponent<UICheckbox>();
                    cb.radioButtonRoot = table.transform;
                    fees.Add(cb);
                    PayFeeItem payFreeItem = o.GetComponent<PayFeeItem>();
                    payFreeItem.ParentViewer = this;
                    payFreeItem.PayFee = fee;
                    if (fee.IsDefault)
                    {
                        checkBox = cb;
                    }
                }
                else if (fee.Type == 2)
                {
                    hasDiy = true;
                }
            }
            table.Reposition();
            if (checkBox != null)
            {
                checkBox.isChecked = true;
            }
            if (inputCardNo != null)
            {
                // A custom-amount method hides the card number and password fields and shows the
                // price field; otherwise the reverse.
                if (hasDiy)
                {
                    Utils.SetActive(inputCardNo.gameObject, false);
                    Utils.SetActive(inputPassword.gameObject, false);
                    Utils.SetActive(inputPrice.gameObject, true);
                }
                else
                {
                    Utils.SetActive(inputCardNo.gameObject, true);
                    Utils.SetActive(inputPassword.gameObject, true);
                    Utils.SetActive(inputPrice.gameObject, false);
                }
            }
            else if (inputCardNo == null && inputPrice != null)
            {
                if (hasDiy)
                {
                    Utils.SetActive(inputPrice.gameObject, true);
                }
                else
                {
                    Utils.SetActive(inputPrice.gameObject, false);
                }
            }
            // The help button appears only when the method has help text, matching the check in
            // OnPayHelp.
            Utils.SetActive(buttonHelp.gameObject, !string.IsNullOrEmpty(pm.Help));
        }
    }

    public void OnSelectionPayFee(PayFee pf)
    {
        replaceRateText(pf.Price);
    }

    private void replaceRateText(int price)
    {
        currentPrice = price;
        string rate = RATE.Replace("%", "" + price);
        // Example: price 50 and Rate 10 give 50元可兑换[ff2400]500[-]个元宝. The product is a float, so a
        // fractional rate can print decimals.
        rate = rate.Replace("#", "" + price * current.Rate);
        labelRate.text = rate;
    }

    private void OnSubmit(string inputString)
    {
        // int.Parse throws on empty or non-numeric text, and then nothing below runs.
        int price = int.Parse(inputString);
        replaceRateText(price);
        // Every fixed-fee checkbox is cleared, so none stays checked beside the typed amount.
        foreach (UICheckbox cb in fees)
        {
            cb.isChecked = false;
        }
    }

    private void OnPayHelp()
    {
        if (current == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(current.Help))
        {
            PayHelpViewer viewer = global::SceneManager.Instance.loadScene<PayHelpViewer>((int)SceneManager.Scene.PAY_HELP);
            viewer.PayMethod = current;
        }
    }

    private void OnPayLog()
    {
        global::SceneManager.Instance.loadScene((int)SceneManager.Scene.PAY_LOG);
    }

    private void OnPay()
    {
        Debug.Log(GameInfo.instance.SdkType + "--------------pay-------" + 0);
        // SdkType 0 uses the method-specific routes below. Any other SdkType pays through the SDK
        // with channel argument 0.
        if (GameInfo.instance.SdkType == 0)
        {
            Debug.Log("--------------pay-------" + current.Type);
            switch (current.Type)
            {
                // Types 4, 5 and 6 go to the SDK with channel arguments 1, 2 and 3, each with a
                // freshly created trade number.
                case 4:
                    AndroidGameSdk.pay(currentPrice, Utils.createTradeNo(), 1);
                    break;
                case 5:
                    AndroidGameSdk.pay(currentPrice, Utils.createTradeNo(), 2);
                    break;
                // Types 1 and 2 are card payments. Both fields must be filled; then the method
                // type, price, card number and password go to the server in a request of kind 0.
                case 1:
                case 2:
                    //卡密
                    string cardNo = inputCardNo.text;
                    string password = inputPassword.text;
                    if (string.IsNullOrEmpty(cardNo) || string.IsNullOrEmpty(password))
                    {
                        appendTip("充值卡卡号和密码不能为空", (int)TipViewer.Type.MESSAGE);
                        return;
                    }
                    RequestFactory.sendYeePayRequest(0, (byte)current.Type, currentPrice, cardNo, password);

                    break;
                case 6:
                    AndroidGameSdk.pay(currentPrice, Utils.createTradeNo(), 3);
                    break;
                // Method types not listed do nothing.
                default:
                    break;
            }
        }
        else
        {
            // With SdkType 1088, a price of 0 (no fee or amount chosen yet) skips the SDK call.
            if (currentPrice == 0 && GameInfo.instance.SdkType == 1088)
            {
                return;
            }
            AndroidGameSdk.pay(currentPrice, Utils.createTradeNo(), 0);
        }
    }

    /// <summary>
    /// One amount option of a method. Type 1 is shown as a fixed-price checkbox, and Type 2 only
    /// enables the custom price field.
    /// </summary>
    public class PayFee
    {
        public byte Type { get; set; }

        public int Price { get; set; }

        public bool IsDefault { get; set; }
    }

    /// <summary>
    /// A payment method as read from the config. Rate multiplies a price to give the number shown
    /// after # in RATE.
    /// </summary>
    public class PayMethod
    {
        public int Type { get; set; }

        public string Name { get; set; }

        public string Help { get; set; }

        public float Rate { get; set; }

        public bool IsDefault { get; set; }

        public List<PayFee> fees { get; set; }
    }

    /// <summary>
    /// Lazy singleton cache of the parsed methods. The getter loads on first read, and only
    /// assigning null resets it.
    /// </summary>
    private class PayMethodLoader
    {
        public static readonly PayMethodLoader instance = new PayMethodLoader();

        public List<PayMethod> PayMethodList
        {
            get
            {
                if (!isLoad)
                {
                    loadJson();

                }
                return pms;
            }
            set
            {
                // Non-null assignments are ignored, so the list can be dropped but never replaced
                // from outside.
                if (value == null)
                {
                    pms.Clear();
                    pms = null;
                    isLoad = false;
                }
            }
        }

        private class Tag
        {
            public const string VERSION_CONFIG_NAME = "pay";
            public const string JSON_FILE_NAME = "json/pay";
            public const string BUILDING = "pay";
            public const string TYPE = "type";
            public const string NAME = "name";
            public const string HELP = "help";
            public const string RATE = "rate";
            public const string FEES = "fees";
            public const string FEE = "fee";
            public const string PRICE = "price";
            public const string IS_DEFAULT = "isDefault";
        }

        private bool isLoad = false;
        private List<PayMethod> pms;

        private PayMethodLoader()
        {
        }

        /// <summary>
        /// Each load starts from a new list. If the config text is null, the list stays empty but
        /// isLoad is still set, so no reload is tried until the list is reset.
        /// </summary>
        private void loadJson()
        {
            pms = new List<PayMethod>();
            string jsonText = SceneManager.Instance.versionController.loadText(Tag.VERSION_CONFIG_NAME);
            if (jsonText != null)
            {
                JsonData data = JsonMapper.ToObject(jsonText);
                JsonData payData = data[Tag.BUILDING];
                // SdkType 0 keeps every method with Type below 1000; any other SdkType keeps only
                // methods whose Type equals it.
                for (int i = 0, iLen = payData.Count; i < iLen; i++)
                {
                    PayMethod pm = parsePayMethodItem(payData[i]);

                    if (GameInfo.instance.SdkType == 0 && pm.Type < 1000)
                    {
                        pms.Add(pm);
                    }
                    else if (GameInfo.instance.SdkType != 0 && pm.Type == GameInfo.instance.SdkType)
                    {
                        pms.Add(pm);
                    }
                }
                // If no method matches a non-zero SdkType, the array is parsed again and the first
                // entry of Type 1001 is used as the only method.
                if (GameInfo.instance.SdkType != 0 && pms.Count == 0)
                {
                    for (int j = 0, jLen = payData.Count; j < jLen; j++)
                    {
                        PayMethod pm = parsePayMethodItem(payData[j]);

                        if (pm.Type == 1001)
                        {
                            pms.Add(pm);
                            break;
                        }
                    }
                }
            }
            isLoad = true;
        }

        /// <summary>
        /// Expects type, name, help, rate and isDefault on each method, plus a fees object holding
        /// a fee array. A missing key or a value that Parse cannot read throws and aborts the whole
        /// load.
        /// </summary>
        private PayMethod parsePayMethodItem(JsonData element)
        {
            PayMethod pm = new PayMethod();
            int type = int.Parse(element[Tag.TYPE].ToString());
            string name = element[Tag.NAME].ToString();
            string help = element[Tag.HELP].ToString();
            float rate = float.Parse(element[Tag.RATE].ToString());
            bool defaultItem = bool.Parse(element[Tag.IS_DEFAULT].ToString());
            pm.Type = type;
            pm.Name = name;
            pm.Rate = rate;
            pm.Help = help;
            pm.IsDefault = defaultItem;
            List<PayFee> fees = new List<PayFee>();
            JsonData feeData = element[Tag.FEES][Tag.FEE];
            for (int i = 0, iLen = feeData.Count; i < iLen; i++)
            {
                PayFee fee = new PayFee();
                fee.Type = byte.Parse(feeData[i][Tag.TYPE].ToString());
                fee.Price = int.Parse(feeData[i][Tag.PRICE].ToString());
                fee.IsDefault = bool.Parse(feeData[i][Tag.IS_DEFAULT].ToString());
                fees.Add(fee);
            }
            pm.fees = fees;
            return pm;
        }
    }
}
