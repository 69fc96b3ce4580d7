using System.Collections.Generic;
using Xunit;

// Recharge, grain market, adviser altar, mines, dice game.
public class EconomyTests
{
    private const string PAY = "UI Root/PayViewer(Clone)/";
    private const string GRAIN = "UI Root/GarinViewScript(Clone)/";
    private const string ALTAR = "UI Root/AdviserAltarViewer(Clone)/";
    private const string MINES = "UI Root/AdviserAltarResourceViewer(Clone)/";
    private const string MINE = "UI Root/MineDetailViewer(Clone)/";
    private const string DICE = "UI Root/TouZiViewScript(Clone)/";
    private const string NOTICE = "UI Root/NoticeSceneView/";

    // from the start into the main city, then the function's button, then the commands; the shows' outputs
    private static string[] Play(int functionId, params string[] commands)
    {
        // shows[1] is the first show's output, shows[0] what preceded it.
        List<string> all = new List<string>(Game.ToMainCity("孙尚香"));
        all.Add(Game.FunctionButton(functionId));
        all.AddRange(commands);
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void ThePayScreenListsMethodsAndFeesAndACardPayIsAnsweredUnpaid()
    {
        // The rate is 10 gold per yuan: the default 10 gives 100, typing 30 gives 300, and the
        // card's fee of 100 gives 1000. Choosing the card method hides the price input. The card
        // pay must get the invalid-card notice and never the success text.
        string[] shows = Play(90002,
            "show",
            "type " + PAY + "inputPrice 30",
            "show",
            "click " + PAY + "buttonPay",
            "click " + PAY + "grid/PayMenuItem(Clone)#2",
            "click " + PAY + "table/PayFeeItem(Clone)#2",
            "type " + PAY + "inputCardNo 12345678",
            "type " + PAY + "inputPassword 8888",
            "click " + PAY + "buttonPay",
            "show");
        Assert.Contains(PAY + "grid/PayMenuItem(Clone)  checkbox on", shows[1]);
        Assert.Contains(PAY + "grid/PayMenuItem(Clone)#2/labelName  label \"神州行充值卡\"", shows[1]);
        Assert.Contains(PAY + "table/PayFeeItem(Clone)#3/labelPrice  label \"100\"", shows[1]);
        Assert.Contains(PAY + "labelRate  label \"10元可兑换[ff2400]100[-]个元宝\"", shows[1]);
        Assert.Contains(PAY + "labelRate  label \"30元可兑换[ff2400]300[-]个元宝\"", shows[2]);
        Assert.Contains(PAY + "labelMethod  label \"当前选择方式：[000000]神州行充值卡\"", shows[3]);
        Assert.Contains(PAY + "labelRate  label \"100元可兑换[ff2400]1000[-]个元宝\"", shows[3]);
        Assert.DoesNotContain(PAY + "inputPrice", shows[3]);
        Assert.Contains(NOTICE + "labelContent  label \"充值卡无效，本次未充值\"", shows[3]);
        Assert.DoesNotContain("充值成功", shows[3]);
    }

    [Fact]
    public void EmptyCardFieldsGiveATipAndSendNothing()
    {
        // With card number and password empty, the tip under the form appears. The notice label
        // stays empty because nothing was sent, so no answer comes.
        string[] shows = Play(90002,
            "click " + PAY + "grid/PayMenuItem(Clone)#2",
            "click " + PAY + "buttonPay",
            "show");
        Assert.Contains(PAY + "tipPosition/tip/label  label \"充值卡卡号和密码不能为空\"", shows[1]);
        Assert.Contains(NOTICE + "labelContent  label \"\"", shows[1]);
    }

    [Fact]
    public void TheGrainMarketPricesTradesAndItsSlidersSetTheAmount()
    {
        // At 1.5 coins a grain, 100 grain costs 150. viewInfo2 holds 400 of 1000. Buy max
        // therefore asks for 1000 - 400 = 600 grain at 900 coins with the slider at 1, and sell
        // max offers all 400 for 600 coins. GrainOpertionInfo2 quotes 300 for the same 100.
        string[] shows = Play(61034,
            "show",
            "click " + GRAIN + "buttonBuyMax",
            "click " + GRAIN + "buttonSellMax",
            "show");
        Assert.Contains(GRAIN + "viewInfo0  label \"1.5(即将上升)\"", shows[1]);
        Assert.Contains(GRAIN + "viewInfo1  label \"200 / 1000\"", shows[1]);
        Assert.Contains(GRAIN + "viewInfo2  label \"400/1000\"", shows[1]);
        Assert.Contains(GRAIN + "GrainOpertionInfo0  label \"购买[71c800]100[-]粮草,花费[e2e2e2]150[-]铜钱\"", shows[1]);
        Assert.Contains(GRAIN + "GrainOpertionInfo2  label \"购买[71c800]100[-]粮草,花费[e2e2e2]300[-]铜钱\"", shows[1]);
        Assert.Contains(GRAIN + "GrainNum0  slider 1", shows[2]);
        Assert.Contains(GRAIN + "GrainOpertionInfo0  label \"购买[71c800]600[-]粮草,花费[e2e2e2]900[-]铜钱\"", shows[2]);
        Assert.Contains(GRAIN + "GrainOpertionInfo1  label \"卖掉[71c800]400[-]粮草,获得[e2e2e2]600[-]铜钱\"", shows[2]);
    }

    [Fact]
    public void TheAltarShowsTheAdviserHisLuckAndTheUpgradeCosts()
    {
        // The show follows the upgrade click. Luck 30 of 100 sets the slider to 0.3, and the cost
        // reads 1000 coins.
        string[] shows = Play(61003,
            "click " + ALTAR + "altarUpgrade/buttonUpgrade",
            "show");
        Assert.Contains(ALTAR + "altarImage/labelName  label \"诸葛亮\"", shows[1]);
        Assert.Contains(ALTAR + "altarImage/labelAttribute  label \"军师能力提升5%\"", shows[1]);
        Assert.Contains(ALTAR + "labelResourceInfo1  label \"5000\"", shows[1]);
        Assert.Contains(ALTAR + "altarUpgrade/labelResource0  label \"铜钱:\"", shows[1]);
        Assert.Contains(ALTAR + "altarUpgrade/labelResource1  label \"1000\"", shows[1]);
        Assert.Contains(ALTAR + "altarUpgrade/labelLucky  label \"30/100\"", shows[1]);
        Assert.Contains(ALTAR + "altarUpgrade/sliderExp  slider 0.3", shows[1]);
        Assert.Contains(ALTAR + "altarUpgrade/buttonUpgrade/labelButtonName  label \"升级\"", shows[1]);
    }

    [Fact]
    public void OccupyingAFreeMineMakesItOursWithTheServersCountdown()
    {
        // A free mine offers only event 0, occupy. After occupying, the owner reads "Player" with
        // the server's 30:00 countdown and the occupy button is gone. Closing returns to the mine
        // list.
        string[] shows = Play(61003,
            "click " + ALTAR + "buttonResource",
            "click " + MINES + "tranResources/resource1",
            "show",
            "click " + MINE + "buttonEvent0",
            "click " + MINES + "tranResources/resource1",
            "show",
            "click " + MINE + "buttonClose",
            "show");
        Assert.Contains(MINES + "tranResources/resource2/labelButtonName  label \"银矿\"", shows[1]);
        Assert.Contains(MINES + "labelInfo8  label \"1级矿点开采中\"", shows[1]);
        Assert.Contains(MINE + "buttonEvent0/labelButtonName  label \"占领\"", shows[1]);
        Assert.DoesNotContain(MINE + "buttonEvent1", shows[1]);
        Assert.Contains(MINE + "labelInfo0  label \"Player\"", shows[2]);
        Assert.Contains(MINE + "labelInfo1  label \"30:00\"", shows[2]);
        Assert.DoesNotContain(MINE + "buttonEvent0", shows[2]);
        Assert.DoesNotContain("MineDetailViewer", shows[3]);
        Assert.Contains(MINES + "labelInfo8", shows[3]);
    }

    [Fact]
    public void ScoutingPlaysRockPaperScissorsAndTheFightLogReplaysABattle()
    {
        // Scouting the mine held by 曹操 plays one hand, whose result sprite appears at once. The
        // detail closes by itself within three seconds. The log then holds the own won entry and
        // another player's, and replay opens a fight.
        string[] shows = Play(61003,
            "click " + ALTAR + "buttonResource",
            "click " + MINES + "tranResources/resource2",
            "click " + MINE + "buttonEvent1",
            "click " + MINE + "MoraItem(Clone)/buttonMore1",
            "show",
            "wait 3",
            "click " + MINES + "buttonLog",
            "show",
            "click " + MINES + "fightLog/gridFightLog/ResourceFightLogItem/buttonReplay",
            "show");
        Assert.Contains(MINE + "labelInfo0  label \"曹操\"", shows[1]);
        Assert.Contains(MINE + "MoraItem(Clone)/spriteMoreResult  sprite 1064", shows[1]);
        Assert.DoesNotContain("MineDetailViewer", shows[2]);
        Assert.Contains(MINES + "fightLog/gridFightLog/ResourceFightLogItem/labelLog  label \"您 占领曹操矿点   [00ff00]成功，您 获得了矿点[-]。\"", shows[2]);
        Assert.Contains(MINES + "fightLog/gridFightLog/ResourceFightLogItem(Clone)/labelLog  label \"孙权占领", shows[2]);
        Assert.Contains("UI Root/FightView(Clone)", shows[3]);
    }

    [Fact]
    public void TheDiceRollReRollForGoldAfterAConfirmationAndCollect()
    {
        // Dragging the dice area onto itself rolls, leaving 3 tries. Free re-rolls are already
        // used up, so the first re-roll asks for 50 gold and changes the reward from 500 to 800.
        // Collecting clears the reward label.
        string[] shows = Play(61100,
            "drag " + DICE + "transTouZi " + DICE + "transTouZi",
            "show",
            "click " + DICE + "buttonUpdate",
            "show",
            "click " + NOTICE + "buttonApply",
            "show",
            "click " + DICE + "buttonGetAward",
            "show");
        Assert.Contains(DICE + "labelTouCiShu  label \"3\"", shows[1]);
        Assert.Contains(DICE + "labelJiangLi1  label \"铜钱+500\"", shows[1]);
        Assert.Contains(DICE + "transTouZi/touZi1/spriteTouZi  sprite 12104", shows[1]);
        Assert.Contains(NOTICE + "labelContent  label \"免费替换次数已用完，是否花费50元宝逆天替换\"", shows[2]);
        Assert.Contains(DICE + "labelJiangLi1  label \"铜钱+800\"", shows[3]);
        Assert.Contains(DICE + "transTouZi/touZi1/spriteTouZi  sprite 12100", shows[3]);
        Assert.DoesNotContain(DICE + "labelJiangLi1", shows[4]);
        Assert.Contains(DICE + "transTouZi/touZi2/spriteTouZi  sprite 12100", shows[4]);
    }

    [Fact]
    public void AReRollDearerThanTheGoldGivesTheNotEnoughGoldTip()
    {
        // The first paid re-roll costs 50 and the next 200. The gold does not cover 200, so the
        // tip comes and the reward stays at the 800 from the first.
        string[] shows = Play(61100,
            "click " + DICE + "buttonRoll",
            "click " + DICE + "buttonUpdate",
            "click " + NOTICE + "buttonApply",
            "click " + DICE + "buttonUpdate",
            "show",
            "click " + NOTICE + "buttonApply",
            "show");
        Assert.Contains(NOTICE + "labelContent  label \"免费替换次数已用完，是否花费200元宝逆天替换\"", shows[1]);
        Assert.Contains(NOTICE + "labelContent  label \"元宝不足\"", shows[2]);
        Assert.Contains(DICE + "labelJiangLi1  label \"铜钱+800\"", shows[2]);
    }

    [Fact]
    public void CancellingTheConfirmationKeepsTheDice()
    {
        // Cancel empties the notice and leaves the dice as rolled: 500 and the same sprite.
        string[] shows = Play(61100,
            "click " + DICE + "buttonRoll",
            "click " + DICE + "buttonUpdate",
            "click " + NOTICE + "buttonCancel",
            "show");
        Assert.Contains(NOTICE + "labelContent  label \"\"", shows[1]);
        Assert.Contains(DICE + "labelJiangLi1  label \"铜钱+500\"", shows[1]);
        Assert.Contains(DICE + "transTouZi/touZi1/spriteTouZi  sprite 12104", shows[1]);
    }

    [Fact]
    public void ATipShownOverTheConfirmationTakesItsButtonsAway()
    {
        const string BAG = "UI Root/NewPackageBagViewer(Clone)/";
        // With the confirmation still open, the bag's equip tip takes over the notice text and its
        // apply button disappears.
        string[] shows = Play(61100,
            "click " + DICE + "buttonRoll",
            "click " + DICE + "buttonUpdate",
            Game.FunctionButton(60007),
            "click UI Root/NewPackageViewer(Clone)/buttonBag",
            "click " + BAG + "gridGeneral/NewGeneralListItem(Clone)",
            "click " + BAG + "grid/NewPackageItem_Bag(Clone)",
            "click UI Root/ItemDetailViewScript(Clone)/buttonEquip",
            "show");
        Assert.Contains(NOTICE + "labelContent  label \"职业不符,请选择合适武器\"", shows[1]);
        Assert.DoesNotContain(NOTICE + "buttonApply", shows[1]);
    }
}
