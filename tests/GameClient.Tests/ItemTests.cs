using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Soul-stone shop and merge, exclusive weapon, silver-ingot shop, bag, ordnance exchange list.
public class ItemTests
{
    private const string BAG = "UI Root/NewPackageBagViewer(Clone)/";
    private const string EXCLUSIVE = "UI Root/ExclusiveEquipmentViewScript(Clone)/";
    private const string WEAPON = EXCLUSIVE + "mAnchor/ExclusiveEquipment(Clone)/";
    private const string STUFF = EXCLUSIVE + "mAnchor/StuffPackage(Clone)/";
    private const string SHOP = EXCLUSIVE + "mAnchor/SilverIngotShop(Clone)/";
    private const string STONES = "UI Root/SoulStoneExchangeView(Clone)/";

    // the main city, then the left function button of that scene (MainUI fills the left buttons in table order)
    private static string[] Open(int sceneId, params string[] more)
    {
        // The table must be written compactly, with Event directly before Position; entries
        // written otherwise are not counted.
        string table = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "json", "function.txt"));
        int index = 0;
        // Counts the left entries ahead of the scene. Example: two before it give "leftButtons2".
        foreach (Match m in Regex.Matches(table, "\"Event\":(\\d+),\"Position\":7,"))
        {
            if (m.Groups[1].Value == sceneId.ToString())
            {
                break;
            }
            // If the scene is not a left entry, index ends at the number of left entries.
            index++;
        }
        List<string> commands = new List<string>(Game.ToMainCity("Hero"));
        commands.Add("click " + Game.MAIN_UI + "leftButtons" + index);
        commands.AddRange(more);
        return commands.ToArray();
    }

    [Fact]
    public void TheBagShowsItemsInTheirSlotsAndATabFiltersThem()
    {
        string[] shows = Game.Play(Open(60007, "click UI Root/NewPackageViewer(Clone)/buttonBag", "show",
            "click " + BAG + "buttonProp", "show", "click " + BAG + "grid/NewPackageItem_Bag(Clone)", "show")).Split("UI Root\n");
        Assert.Contains(BAG + "grid/NewPackageItem_Bag(Clone)/icon  sprite 2001", shows[1]);
        Assert.Contains(BAG + "grid/NewPackageItem_Bag(Clone)#5/num  label \"5\"", shows[1]);
        // Two items occupy the bag's 40 open cells.
        Assert.Contains(BAG + "labelPackageCell  label \"2/40\"", shows[1]);
        Assert.Contains(BAG + "grid/NewPackageItem_Bag(Clone)/icon  sprite 3001", shows[2]);
        // The prop tab hides the first tab's item entirely.
        Assert.DoesNotContain("sprite 2001", shows[2]);
        Assert.Contains("UI Root/ItemDetailViewScript(Clone)/labelName  label \"Herb\"", shows[3]);
        Assert.Contains("UI Root/ItemDetailViewScript(Clone)/labelPrice  label \"10\"", shows[3]);
    }

    [Fact]
    public void APickedGeneralEquipsTheSwordOfHisVocationThenAHerbIsUsedAndSold()
    {
        string detail = "click UI Root/ItemDetailViewScript(Clone)/";
        // Each general is picked before the first bag item is equipped, so the item goes to that
        // general.
        string[] shows = Game.Play(Open(60007, "click UI Root/NewPackageViewer(Clone)/buttonBag",
            "click " + BAG + "gridGeneral/NewGeneralListItem(Clone)", "click " + BAG + "grid/NewPackageItem_Bag(Clone)", detail + "buttonEquip", "show",
            "click " + BAG + "gridGeneral/NewGeneralListItem(Clone)#2", "click " + BAG + "grid/NewPackageItem_Bag(Clone)", detail + "buttonEquip", "show",
            "click " + BAG + "grid/NewPackageItem_Bag(Clone)#5", detail + "buttonUse", "show",
            "click " + BAG + "grid/NewPackageItem_Bag(Clone)#5", detail + "buttonSell", "show")).Split("UI Root\n");
        // The first general's vocation does not match, so the item stays in the bag.
        Assert.Contains("UI Root/NoticeSceneView/labelContent  label \"职业不符,请选择合适武器\"", shows[1]);
        Assert.Contains(BAG + "grid/NewPackageItem_Bag(Clone)/icon  sprite 2001", shows[1]);
        Assert.Contains(BAG + "gridGeneral/NewGeneralListItem(Clone)#2/labelName  label \"Zhang Fei\"", shows[2]);
        // The second general takes it, and it leaves the bag.
        Assert.DoesNotContain("sprite 2001", shows[2]);
        // Using the herb takes one from the stack of five.
        Assert.Contains(BAG + "grid/NewPackageItem_Bag(Clone)#5/num  label \"4\"", shows[3]);
        // Selling removes the rest of the herb stack. With the sword equipped, the bag is left
        // empty and the detail closes.
        Assert.Contains(BAG + "labelPackageCell  label \"0/40\"", shows[4]);
        Assert.DoesNotContain("ItemDetailViewScript", shows[4]);
    }

    [Fact]
    public void SellingFromTheFullBagKeepsEverySlotInItsPlace()
    {
        string shown = Game.Play(Open(60007, "click UI Root/NewPackageViewer(Clone)/buttonBag", "click " + BAG + "gridGeneral/NewGeneralListItem(Clone)",
            "click " + BAG + "grid/NewPackageItem_Bag(Clone)#5", "click UI Root/ItemDetailViewScript(Clone)/buttonSell", "show"));
        // Slots #40 and below stay open after the sale, #41 onward stay locked, and all 100 slots
        // remain.
        Assert.DoesNotContain(BAG + "grid/NewPackageItem_Bag(Clone)#40/objLock", shown);
        Assert.Contains(BAG + "grid/NewPackageItem_Bag(Clone)#41/objLock", shown);
        Assert.Contains(BAG + "grid/NewPackageItem_Bag(Clone)#100", shown);
    }

    [Fact]
    public void TheExclusiveWeaponOpensOnItsFirstTabReadyToUnseal()
    {
        string shown = Game.Play(Open(61038, "show"));
        Assert.Contains(WEAPON + "mLblNextWeaponName  label \"Green Dragon Blade\"", shown);
        Assert.Contains(WEAPON + "mLblMoney  label \"元宝 : 100\"", shown);
        Assert.Contains(WEAPON + "mBtnCastOrUpdate/labelButtonName  label \"解封\"", shown);
        Assert.Contains(WEAPON + "mBtnCastOrUpdate/spriteBackground  sprite 10095", shown);
        // Three of the material are held and two are needed.
        Assert.Contains(WEAPON + "material0/num  label \"3\"", shown);
        Assert.Contains(WEAPON + "material0/need  label \"2\"", shown);
        // This level needs only one material.
        Assert.DoesNotContain(WEAPON + "material1", shown);
        Assert.Contains(WEAPON + "grid/GeneralListItem-0#2/labelName  label \"Zhang Fei\"", shown);
    }

    [Fact]
    public void AnUnsealedWeaponUpgradesUntilItsMaterialsRunShort()
    {
        // The first click unseals, the second upgrades.
        string[] shows = Game.Play(Open(61038, "click " + WEAPON + "mBtnCastOrUpdate", "show", "click " + WEAPON + "mBtnCastOrUpdate", "show")).Split("UI Root\n");
        Assert.Contains(WEAPON + "mBtnCastOrUpdate/labelButtonName  label \"强化\"", shows[1]);
        // After unsealing, the button turns to upgrade and shows its copper cost.
        Assert.Contains(WEAPON + "mLblMoney  label \"铜钱 : 500\"", shows[1]);
        Assert.Contains(WEAPON + "mBtnCastOrUpdate/spriteBackground  sprite 10095", shows[1]);
        Assert.Contains(WEAPON + "mLblMoney  label \"铜钱 : 800\"", shows[2]);
        Assert.Contains(WEAPON + "material0/num  label \"4\"", shows[2]);
        // Once the materials run short, the button's background changes.
        Assert.Contains(WEAPON + "mBtnCastOrUpdate/spriteBackground  sprite 10100", shows[2]);
    }

    [Fact]
    public void AnUpgradedWeaponNamesItsNextLevel()
    {
        string[] shows = Game.Play(Open(61038, "click " + WEAPON + "mBtnCastOrUpdate", "click " + WEAPON + "mBtnCastOrUpdate", "show")).Split("UI Root\n");
        // Both names carry the level: +1 now, +2 next.
        Assert.Contains(WEAPON + "mLblCurrentWeaponName  label \"[ffff00]Green Dragon Blade +1[-]\"", shows[1]);
        Assert.Contains(WEAPON + "mLblNextWeaponName  label \"[ffff00]Green Dragon Blade +2[-]\"", shows[1]);
    }

    [Fact]
    public void TheMaterialBagListsFragmentsAndSellingClosesTheDetail()
    {
        // The material tab replaces the weapon panel.
        string[] shows = Game.Play(Open(61038, "click " + EXCLUSIVE + "tab2", "click " + STUFF + "mGrid/StuffItem(Clone)#2", "show",
            "click UI Root/FragItemDetailViewScript(Clone)/buttonSellOne", "show")).Split("UI Root\n");
        Assert.Contains(STUFF + "mGrid/StuffItem(Clone)/mLblName  label \"Blade Shard\"", shows[1]);
        Assert.Contains(STUFF + "mGrid/StuffItem(Clone)#2/mLblNum  label \"7\"", shows[1]);
        // The second row is not a fragment, so it has no fragment texture.
        Assert.DoesNotContain(STUFF + "mGrid/StuffItem(Clone)#2/mTexFrag", shows[1]);
        Assert.DoesNotContain(WEAPON, shows[1]);
        Assert.Contains("UI Root/FragItemDetailViewScript(Clone)/m_LblName  label \"Iron Ore\"", shows[1]);
        Assert.Contains("UI Root/FragItemDetailViewScript(Clone)/m_LblPrice  label \"2\"", shows[1]);
        // Selling one closes the detail, but the row stays because some of the item remains.
        Assert.DoesNotContain("FragItemDetailViewScript", shows[2]);
        Assert.Contains(STUFF + "mGrid/StuffItem(Clone)#2/mLblName  label \"Iron Ore\"", shows[2]);
    }

    [Fact]
    public void TheSilverIngotShopRefreshesAndBuysButNotWhatWasBought()
    {
        string item = SHOP + "mGrid/SilverIngotShopItem(Clone)";
        // Refreshes, then tries the already-exchanged second item, then buys the first.
        string[] shows = Game.Play(Open(61038, "click " + EXCLUSIVE + "tab3", "show", "click " + SHOP + "mBtnRefresh", "show",
            "click " + item + "#2/mBtnBuy", "show", "click " + item + "/mBtnBuy", "show")).Split("UI Root\n");
        Assert.Contains(item + "/mLblPriceType  label \"银锭\"", shows[1]);
        Assert.Contains(item + "#2/mLblPriceType  label \"元宝\"", shows[1]);
        // The second item is already exchanged from the start.
        Assert.Contains(item + "#2/mBtnBuy/label  label \"已兑换\"", shows[1]);
        Assert.Contains(item + "#2/mObjDiscount", shows[1]);
        Assert.DoesNotContain(item + "/mObjDiscount", shows[1]);
        Assert.Contains(SHOP + "mLblFreeNum  label \"0\"", shows[1]);
        // The count rises from 0 to 1 on refresh and stays at 1 when buying the exchanged item.
        // Only buying the first item raises it to 2.
        Assert.Contains(SHOP + "mLblFreeNum  label \"1\"", shows[2]);
        Assert.Contains(SHOP + "mLblFreeNum  label \"1\"", shows[3]);
        Assert.Contains(SHOP + "mLblFreeNum  label \"2\"", shows[4]);
    }

    [Fact]
    public void TheOrdnanceExchangeListShowsARowPerOffer()
    {
        string[] shows = Game.Play(Open(61110, "show", "click UI Root/WeiPaiViewScript1(Clone)/buttonBack", "show")).Split("UI Root\n");
        Assert.Contains("UI Root/WeiPaiViewScript1(Clone)/grid/WeiPaiDuiHuanScript(Clone)#3/labelName  label \"Phoenix tally\"", shows[1]);
        Assert.Contains("UI Root/WeiPaiViewScript1(Clone)/grid/WeiPaiDuiHuanScript(Clone)#3/labelFragments  label \"30碎片\"", shows[1]);
        // Exactly three offers are listed.
        Assert.DoesNotContain("WeiPaiDuiHuanScript(Clone)#4", shows[1]);
        Assert.DoesNotContain("WeiPaiViewScript1", shows[2]);
    }

    [Fact]
    public void TheSoulStoneShopListsStonesWithTheirCostAndDetail()
    {
        string[] shows = Game.Play(Open(60638, "click UI Root/SoulStonePackageViewScript(Clone)/buttonShop", "click " + STONES + "ExchangeItemPanle/item2/buttonBuy", "show",
            "click " + STONES + "ExchangeItemPanle/item1", "show", "click UI Root/SoulStoneDetailView(Clone)/buttonClose", "show")).Split("UI Root\n");
        Assert.Contains(STONES + "ExchangeItemPanle/item0/Name  label \"Fierce Stone\"", shows[1]);
        Assert.Contains(STONES + "ExchangeItemPanle/item0/ConsumeType  label \"消耗将魂:\"", shows[1]);
        Assert.Contains(STONES + "ExchangeItemPanle/item1/ConsumeSource  label \"60\"", shows[1]);
        Assert.Contains(STONES + "ExchangeItemPanle/item0/HaveNumber  label \"2\"", shows[1]);
        // The shop tab shows no merge rows.
        Assert.DoesNotContain(STONES + "MergeGrid/", shows[1]);
        Assert.Contains("UI Root/SoulStoneDetailView(Clone)/Name  label \"Guard Stone\"", shows[2]);
        // Closing the detail leaves the shop list in place.
        Assert.Contains(STONES + "ExchangeItemPanle/item2/Name  label \"Blade Stone\"", shows[3]);
        Assert.DoesNotContain("SoulStoneDetailView", shows[3]);
    }

    [Fact]
    public void AMergeRecipeShowsTooFewStonesInRed()
    {
        string row = STONES + "MergeGrid/HuenShiHeCheng(Clone)/";
        string shown = Game.Play(Open(60638, "click UI Root/SoulStonePackageViewScript(Clone)/buttonArrangement", "show"));
        Assert.Contains(row + "Attribute  label \"普攻+40\"", shown);
        // Holding 2 of the 3 needed, the held number is shown in red.
        Assert.Contains(row + "HaveNumber  label \"[FF0000]2[FFEA00]/3\"", shown);
        Assert.Contains(row + "Previous  label \"1级魂石拥有数量\"", shown);
        Assert.Contains(row + "Consume  label \"(500铜钱)\"", shown);
        // The merge view shows no shop panel.
        Assert.DoesNotContain(STONES + "ExchangeItemPanle", shown);
    }
}
