/*
 * Drives the example runner through scripted scenes and checks the state lines it returns,
 * covering boss hits, the notice panel, opening and closing packs, billing and item claims. Each
 * test builds a fresh scene through Example.play, which clears singletons, while the constructor
 * resets the other statics that play leaves untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the tests share the scene, so they run one after another.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so this runs before each one; chengjiu, gonggaoNum and
    /// PlayerPrefs are not reset, which is why tests read those first and compare against the
    /// earlier values.
    /// </summary>
    public JobTests()
    {
        GameData.kaiguan_1 = GameData.kaiguan_2 = GameData.kaiguan_3 = GameData.kaiguan_7 = 0;
        GameData.kaiguan_moni1_17 = GameData.kaiguan_moni2_18 = GameData.guideProgress = GameData.isBuyXinShouBox = 0;
        GameData.gold = GameData.diamond = GameHUD.yindaoID = Lobby.libaoID = 0;
        GameData.itemData = new ItemData[3];
        GameBean.pifuBean = new GameBean.Bean[3];
        Libao.libaoOpen = Billing.Paid = false;
    }

    /// <summary>
    /// GameObject.Find in the stub also sees inactive objects, so this reports hidden ones without
    /// throwing.
    /// </summary>
    static bool shown(string name) => GameObject.Find(name).activeSelf;

    static T get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void BossHitDamagesPlayerAndTurnsBoxOff()
    {
        string before = Example.play("level", "BOSS1.isAtkCharge=true");
        // A box touching another box leaves the state line unchanged.
        Assert.Equal(before, Example.run("BOSS1box>BOSS2box"));
        string line = Example.run("BOSS1box>player");
        // After the hit, BOSS1box is hidden, the charge flag is cleared, the hit count is 1 and hp
        // is 100 - 20 = 80.
        Assert.StartsWith("shown=BOSS2box ", line);
        Assert.Contains("hp=80 BOSS1=True/1 isAtkCharge=False ", line);
    }

    [Fact]
    public void BossId2OnlyTurnsColliderOffUntilReEnabled()
    {
        // With id 2, the box stays shown but its collider turns off; switching the box off and on
        // sends OnEnable, which turns the collider back on.
        Assert.StartsWith("shown=BOSS1box,BOSS2box ", Example.play("level", "BOSS1.id=2", "BOSS1box>player"));
        Assert.False(get<Collider>("BOSS1box").enabled);
        Example.run("BOSS1box.active=false");
        Example.run("BOSS1box.active=true");
        Assert.True(get<Collider>("BOSS1box").enabled);
    }

    [Fact]
    public void Boss2BeforeOpeningSparesPlayerAndGroundShowsEffect()
    {
        // Before the opening animation ends, BOSS2's hit is counted but hp stays 100; touching the
        // ground then hides BOSS2box and shows the effect.
        string line = Example.play("level", "BOSS2box>player");
        Assert.StartsWith("shown=BOSS1box,BOSS2box ", line);
        Assert.Contains("hp=100 BOSS1=False/0 isAtkCharge=False BOSS2=True/1 move=True", line);
        Assert.StartsWith("shown=BOSS1box,effect ", Example.run("BOSS2box>ground"));
    }

    [Fact]
    public void Boss2AfterOpeningHitsAndStops()
    {
        // Once the opening flag is set, the hit takes hp from 100 to 70 and stops BOSS2 moving.
        Assert.Contains("hp=70 BOSS1=False/0 isAtkCharge=False BOSS2=True/1 move=False", Example.play("level", "BOSS2.isBossStartAnim=true", "BOSS2box>player"));
    }

    [Fact]
    public void NoticeOpensAndCloses()
    {
        // gonggaoNum is static and never reset, so it is read first and checked to drop by one.
        int num = Libao.gonggaoNum;
        Assert.StartsWith("shown=gonggao ", Example.play("lobby", "openGonggao"));
        Transform notice = GameObject.Find("gonggaoObj").transform;
        Assert.Equal(num - 1, Libao.gonggaoNum);
        // After one stepped second, the notice has scaled to 1; closing plays sound0 and shrinks
        // it to 0.
        Assert.Equal(1f, notice.localScale.x, 3);
        Assert.StartsWith("shown= ", Example.run("closeGonggao"));
        Assert.True(get<AudioSource>("sound0").isPlaying);
        Assert.Equal(0f, notice.localScale.x, 3);
    }

    [Theory]
    [InlineData("kaiguan_1=0", "buyType1,buyType1", "price")]
    [InlineData("kaiguan_1=1", "buyType0,buyType0", "price")]
    [InlineData("kaiguan_moni1_17=1", "buyType1,buyType1", "price1")]
    [InlineData("kaiguan_moni2_18=1", "buyType2,buyType2,buyType3", "price1")]
    public void OpeningPackShowsItAndStylesButtons(string setting, string buy, string labels)
    {
        // kaiguan_1 is first set to 1, then each row's setting overrides or adds to it, so the
        // first row turns it back to 0.
        string line = Example.play("lobby", "GameData.kaiguan_1=1", "GameData." + setting, "openLibao1");
        Assert.StartsWith("shown=libaoPlane,libao1 tips= buy=" + buy, line);
        Assert.Contains(" labels=" + labels + " ", line);
        Assert.Contains(" libaoOpen=True ", line);
    }

    [Fact]
    public void Kaiguan2GoesStraightToBilling()
    {
        // Paid is set before play, so when kaiguan_2 sends openLibao2 straight to billing, 680
        // diamonds are granted and no pack is left open.
        Billing.Paid = true;
        Assert.Contains("diamond=680 items=0,0,0 libaoOpen=False", Example.play("lobby", "GameData.kaiguan_2=1", "openLibao2"));
    }

    [Theory]
    [InlineData("lobby", 1, "shopPanel,goldPage", "shopPanel,diamondPage")]
    [InlineData("lobby", 0, "", "")]
    [InlineData("level", 1, "BOSS1box,BOSS2box", "BOSS1box,BOSS2box")]
    public void ClosingPack1Or2OpensShopOnlyOutsideLevelWithKaiguan3(string scene, int kaiguan3, string shown1, string shown2)
    {
        // With kaiguan_3 at 1 in the lobby, closing pack 1 opens the shop's gold page and closing
        // pack 2 its diamond page; at 0, or in a level, nothing is shown beyond the bosses' boxes.
        Assert.StartsWith("shown=" + shown1 + " ", Example.play(scene, "GameData.kaiguan_3=" + kaiguan3, "openLibao1", "closeLibao1"));
        Assert.StartsWith("shown=" + shown2 + " ", Example.play(scene, "GameData.kaiguan_3=" + kaiguan3, "openLibao2", "closeLibao2"));
        Assert.False(Libao.libaoOpen);
    }

    [Fact]
    public void Pack6PausesLevelAndMovesTutorialOn()
    {
        // Opening pack 6 pauses the level; closing it at tutorial step 1 shows guide3 and moves to
        // step 2, while step 3 leads to guide4 and step 4, and item 1's count reads 1.
        Assert.Contains(" isPause=True ", Example.play("level", "GameHUD.yindaoID=1", "openLibao6"));
        Assert.StartsWith("shown=guide3,BOSS1box,BOSS2box ", Example.run("closeLibao6"));
        Assert.False(LevelControl.isPause);
        Assert.Equal(2, GameHUD.yindaoID);
        Assert.StartsWith("shown=guide4,", Example.play("level", "GameHUD.yindaoID=3", "openLibao6", "closeLibao6"));
        Assert.Equal(4, GameHUD.yindaoID);
        Assert.Equal("1", get<Text>("itemNum1").text);
    }

    [Fact]
    public void UnpaidPacksGrantNothing()
    {
        string before = Example.play("lobby", "openLibao5");
        for (int i = 1; i <= 7; i++)
        {
            // With Billing unpaid, every buy button leaves the state line exactly as it was.
            Assert.Equal(before, Example.run("buyLibao" + i));
        }
    }

    [Fact]
    public void PaidPacksGrantRewards()
    {
        int chengjiu = GameData.chengjiu[11];
        Example.play("lobby", "openLibao5");
        Billing.Paid = true;
        Assert.StartsWith("shown= ", Example.run("buyLibao5"));
        Example.run("buyLibao1");
        Example.run("buyLibao2");
        Example.run("buyLibao3");
        // Tips accumulate under tipsParent, so after packs 5 and 1 to 4 exactly these two tip
        // texts are listed.
        Assert.StartsWith("shown= tips=获得加比纳套装,获得吉亚多套装 ", Example.run("buyLibao4"));
        Assert.Equal(chengjiu + 2, GameData.chengjiu[11]);
        // Packs 3 and 4 each mark one skin owned and hide its entries in both lobby and map.
        Assert.Equal(2, GameBean.pifuBean[1].yongyou + GameBean.pifuBean[2].yongyou);
        Assert.False(shown("lobbyLibao3") || shown("lobbyLibao4") || shown("mapLibao3") || shown("mapLibao4"));
        Assert.Contains("gold=12000 diamond=680 items=10,10,10 ", Example.run("buyLibao6"));
        // Pack 7 adds 500 gold, 50 diamonds and 2 of item 0 (12500 - 12000, 730 - 680, 12 - 10)
        // and sets isBuyXinShouBox.
        Assert.Contains("gold=12500 diamond=730 items=12,10,10 ", Example.run("buyLibao7"));
        Assert.Equal(1, GameData.isBuyXinShouBox);
    }

    [Fact]
    public void FreePack8GrantsRewardAndCloses()
    {
        // Pack 8 needs no billing: its button grants 100 gold, 10 diamonds and one of item 0, then
        // closes the pack.
        string line = Example.play("lobby", "openLibao8", "buyLibao8");
        Assert.StartsWith("shown= tips=金币100,钻石10,医疗包1 ", line);
        Assert.Contains("gold=100 diamond=10 items=1,0,0 libaoOpen=False", line);
    }

    [Theory]
    [InlineData("libao7", "lobby", "GameData.kaiguan_moni1_17=1", "GameData.kaiguan_7=1")]
    [InlineData("libao6", "lobby", "GameData.kaiguan_moni2_18=1", "GameData.kaiguan_7=1", "GameData.isBuyXinShouBox=1")]
    [InlineData("libao6", "lobby", "GameData.guideProgress=110")]
    public void ClosingPack8OffersAnotherInMoniOrLateGuide(string pack, params string[] args)
    {
        // args go straight to play, so each row's first element is the scene name.
        Example.play(args);
        Example.run("openLibao8");
        Assert.StartsWith("shown=libaoPlane," + pack + " ", Example.run("closeLibao8"));
    }

    [Fact]
    public void ClaimingItemPackAddsItemAndSaves()
    {
        // The index selects the item pack: 2 shows shouleilibao; closing with 2 adds one of item 2
        // and saves it as item2.
        Assert.StartsWith("shown=libaoPlane,shouleilibao ", Example.play("lobby", "openLingqulibao:2"));
        Assert.StartsWith("shown= tips= ", Example.run("closeYiliaolibao:2"));
        Assert.Equal(1, GameData.itemData[2].num);
        Assert.Equal(1, PlayerPrefs.GetInt("item2"));
    }

    [Fact]
    public void ClaimingWithLibaoIDOffersPackBySkinsOwned()
    {
        GameBean.pifuBean[1].yongyou = GameBean.pifuBean[2].yongyou = 1;
        for (int i = 0; i < 9; i++)
        {
            // With both skins owned and libaoID 1, every fresh scene must offer pack 6.
            Assert.StartsWith("shown=libaoPlane,libao6 ", Example.play("lobby", "Lobby.libaoID=1", "closeYiliaolibao:0"));
        }
    }
}
