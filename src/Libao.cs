/*
 * Drives a set of gift-pack panels and a notice popup. Each openLibaoN call first restyles the
 * shared buttons through getCs, then either passes a billing code straight to SdkControl or shows
 * panel N-1 under libaoPlane. Each closeLibaoN shrinks its panel with a short DOTween scale and
 * ends in closeLibao, which hides every panel and clears the shared libaoOpen and pause flags. The
 * buyLibaoOKN methods grant rewards and then close their panel, and closing panels 6 and 8 can go
 * on to guide steps or to another panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Libao : MonoBehaviour 
{	
	/// <summary>
	/// Static, so it is shared by all instances; it is true from an open call until the panel is
	/// hidden again.
	/// </summary>
	public static bool libaoOpen;
	/// <summary>
	/// Lowered once per openGonggao call and never raised here, so it goes from 1 to 0 after the
	/// first opening.
	/// </summary>
	public static int gonggaoNum = 1;
	
	public Transform parent;
	
	/// <summary>
	/// Created in Start and used only by closeYiliaolibao, so Start must have run before that
	/// method is called.
	/// </summary>
	System.Random rand;
	
	public Sprite[] buyType;
	public Sprite[] closeType;
	
	public Image[] buy;
	public GameObject[] shou;
	public Image[] close;
	public Text[] price;
	public Text[] price1;
	
	public GameObject libaoPlane;
	public Transform[] libao;
	
	public GameObject gonggaoPanel;
	public Transform gonggaoObj;
	public Text gonggaoText;
	
	public GameObject yiliaolibao;
	public GameObject zhiyuanlibao;
	public GameObject shouleilibao;
	
	private static Libao _instance;
	/// <summary>
	/// Returns the instance that Awake stored; it constructs one only if no Awake has run yet.
	/// </summary>
	public static Libao Instance 
	{
		 get
		 {
			if(_instance == null)
			{
				_instance = new Libao();
			}
			return _instance;
		 }
	}
	
	public void Awake()
	{
		_instance = this;
	}
	
	void Start () 
	{
		rand = new System.Random();
	}
	
	/// <summary>
	/// Sets the look of the buttons and price labels from GameData switches. The first loop skips
	/// the last entry of buy, and the native-size loop skips the last two. Either simulation switch
	/// overrides buy[0] to buy[6], so buy needs at least seven entries, and price1 must be at least
	/// as long as price.
	/// </summary>
	void getCs()
	{
		if(GameData.kaiguan_1 == 1)
		{
			for(int i=0;i<buy.Length-1;i++)
			{
				buy[i].sprite = buyType[0];
				close[i].sprite = closeType[0];
				price[i].color = GameData.getColor();
			}
		}
		else
		{
			for(int i=0;i<buy.Length-1;i++)
			{
				buy[i].sprite = buyType[1];
				close[i].sprite = closeType[1];
				price[i].color = GameData.getColor();
			}
		}
		
		// The first simulation switch is checked first, so when both switches are 1 the second one
		// has no effect.
		if(GameData.kaiguan_moni1_17 == 1)
		{
			buy[0].sprite = buyType[1];
			buy[1].sprite = buyType[1];
			buy[2].sprite = buyType[1];
			buy[3].sprite = buyType[1];
			buy[4].sprite = buyType[1];
			buy[5].sprite = buyType[1];
			buy[6].sprite = buyType[1];
			for(int i=0;i<price.Length;i++)
			{
				price[i].gameObject.SetActive(false);
				price1[i].gameObject.SetActive(true);
			}
		}
		else if(GameData.kaiguan_moni2_18 == 1)
		{
			buy[0].sprite = buyType[2];
			buy[1].sprite = buyType[2];
			buy[2].sprite = buyType[3];
			buy[3].sprite = buyType[3];
			buy[4].sprite = buyType[3];
			buy[5].sprite = buyType[3];
			buy[6].sprite = buyType[2];
			for(int i=0;i<price.Length;i++)
			{
				price[i].gameObject.SetActive(false);
				price1[i].gameObject.SetActive(true);
			}
		}
		else
		{
			for(int i=0;i<price.Length;i++)
			{
				price[i].gameObject.SetActive(true);
				price1[i].gameObject.SetActive(false);
			}
		}
		
		for(int i=0;i<buy.Length-2;i++)
		{
			buy[i].SetNativeSize();
		}
	}
	
	void Update()
	{
		
	}
	
	/// <summary>
	/// Cleared by openLibao1 and openLibao2 and never set in this class; closeLibao1 and
	/// closeLibao2 read it to decide whether to open the shop.
	/// </summary>
	public bool buyZiyuan = false;
	
	public void openGonggao()
	{
		gonggaoNum--;
		gonggaoPanel.SetActive(true);
		gonggaoObj.localScale = Vector3.zero;
		// The pop-in lasts 0.01 s, so it looks almost instant.
		gonggaoObj.DOScale(1f,0.01f).SetEase(Ease.OutBounce);
	}
	public void closeGonggao()
	{
		Music.Instance().playSound(0);
		// Hiding waits for OnComplete, so the panel stays active until the scale-down tween ends.
		gonggaoObj.DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeGonggao1);
	}
	void closeGonggao1()
	{
		gonggaoPanel.SetActive(false);
	}
	
	public void openLibao1()
	{
		getCs();
		
		buyZiyuan = false;
		
		// When this switch is 1 the panel is never shown; billing code 2 is sent directly, the
		// same code buyLibao1 uses.
		if(GameData.kaiguan_2 == 1)
		{
			SdkControl.onBilling(2);
		}
		else
		{
			libaoOpen = true;
			libaoPlane.SetActive(true);
			libao[0].gameObject.SetActive(true);
			libao[0].localScale = Vector3.one;
		}
	}
	public void closeLibao1()
	{
		// The shop check below runs right away, while closeLibao runs only after the tween, so the
		// shop opens before this panel is hidden.
		libao[0].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
		// The three nested ifs act as one AND: the shop opens only with no GameHUD, kaiguan_3
		// equal to 1 and buyZiyuan false.
		if(GameHUD.Instance == null)
		if(GameData.kaiguan_3 == 1)
		if(!buyZiyuan)
		{
			Shop.Instance.openShop(0);
		}
	}
	public void openLibao2()
	{
		getCs();
		
		buyZiyuan = false;
		
		if(GameData.kaiguan_2 == 1)
		{
			SdkControl.onBilling(6);
		}
		else
		{
			libaoOpen = true;
			libaoPlane.SetActive(true);
			libao[1].gameObject.SetActive(true);
			libao[1].localScale = Vector3.one;
		}
	}
	public void closeLibao2()
	{
		libao[1].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
		if(GameHUD.Instance == null)
		if(GameData.kaiguan_3 == 1)
		if(!buyZiyuan)
		{
			Shop.Instance.openShop(1);
		}
	}
	/// <summary>
	/// Unlike openLibao1 and openLibao2, this and the later open methods leave buyZiyuan as it is.
	/// </summary>
	public void openLibao3()
	{
		getCs();
		
		if(GameData.kaiguan_2 == 1)
		{
			SdkControl.onBilling(8);
		}
		else
		{
			libaoOpen = true;
			libaoPlane.SetActive(true);
			libao[2].gameObject.SetActive(true);
			libao[2].localScale = Vector3.one;
		}
	}
	public void closeLibao3()
	{
		libao[2].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
	}	
	public void openLibao4()
	{
		getCs();
		
		if(GameData.kaiguan_2 == 1)
		{
			SdkControl.onBilling(9);
		}
		else
		{
			libaoOpen = true;
			libaoPlane.SetActive(true);
			libao[3].gameObject.SetActive(true);
			libao[3].localScale = Vector3.one;
		}
	}
	public void closeLibao4()
	{
		libao[3].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
	}
	
	public void openLibao5()
	{
		getCs();
		
		if(GameData.kaiguan_2 == 1)
		{
			SdkControl.onBilling(13);
		}
		else
		{
			libaoOpen = true;
			libaoPlane.SetActive(true);
			libao[4].gameObject.SetActive(true);
			libao[4].localScale = Vector3.one;
		}
	}
	public void closeLibao5()
	{
		libao[4].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
	}
	
	public void openLibao6()
	{
		getCs();
		
		if(GameData.kaiguan_2 == 1)
		{
			SdkControl.onBilling(10);
		}
		else
		{
			libaoOpen = true;
			libaoPlane.SetActive(true);
			libao[5].gameObject.SetActive(true);
			libao[5].localScale = Vector3.one;
			
			// The level is paused only while a GameHUD exists; closeLibao lifts the pause under
			// the same check.
			if(GameHUD.Instance != null)
			LevelControl.isPause = true;
		}
	}
	public void closeLibao6()
	{
		libao[5].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
		
		// Moves the guide forward: step 1 becomes 2 and shows guide 3, while step 3 becomes 4,
		// shows guide 4 and makes sure item 1 has at least one unit. Example: if item 1 has 0
		// units it is raised to 1; if it has 2 it is left alone.
		if(GameData.guideProgress < 100)
		{
			if(GameHUD.yindaoID == 1)
			{
				GameHUD.yindaoID = 2;
				StartCoroutine(GuideControl.Instance.showGuide(3));
			}
			else if(GameHUD.yindaoID == 3)
			{
				GameHUD.yindaoID = 4;
				StartCoroutine(GuideControl.Instance.showGuide(4));
				if(GameData.itemData[1].num < 1)
				{
					GameData.itemData[1].num++;
					GameHUD.Instance.setItemNum();
				}
			}
		}
	}
	
	public void openLibao7()
	{
		getCs();
		
		if(GameData.kaiguan_2 == 1)
		{
			SdkControl.onBilling(11);
		}
		else
		{
			libaoOpen = true;
			libaoPlane.SetActive(true);
			libao[6].gameObject.SetActive(true);
			libao[6].localScale = Vector3.one;
		}
	}
	public void closeLibao7()
	{
		libao[6].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
	}
	
	/// <summary>
	/// No billing switch is checked, so this panel is always shown.
	/// </summary>
	public void openLibao8()
	{
		getCs();
		
		libaoOpen = true;
		libaoPlane.SetActive(true);
		libao[7].gameObject.SetActive(true);
		libao[7].localScale = Vector3.one;
	}
	public void closeLibao8()
	{
		closeLibao8a();
	}
	void closeLibao8a()
	{
		// Panel 7 is hidden at once instead of by tween, because most branches below open another
		// panel right away.
		libao[7].gameObject.SetActive(false);
		libaoPlane.SetActive(false);
		libaoOpen = false;
		
		if(GameData.kaiguan_moni1_17 == 1 || GameData.kaiguan_moni2_18 == 1)
		{
			if(GameData.kaiguan_7 == 1 && GameData.isBuyXinShouBox == 0)
			{
				openLibao7();
			}
			else
			{
				openLibao6();
			}
		}
		else
		{
			if(GameData.guideProgress < 110)
			{
				libao[7].DOScale(0f,0.01f).SetEase(Ease.InBack).OnComplete(closeLibao);
			}
			else
			{
				// Example: guideProgress 120, kaiguan_7 1 and isBuyXinShouBox 0 open panel 7. Once
				// buyLibaoOK7 sets that flag to 1, later calls open panel 6 instead.
				if(GameData.kaiguan_7 == 1 && GameData.isBuyXinShouBox == 0)
				{
					openLibao7();
				}
				else
				{
					openLibao6();
				}
			}
		}
	}

	/// <summary>
	/// Common end of every close path: it hides all panels, not only the one that called it.
	/// </summary>
	void closeLibao()
	{
		for(int i=0;i<libao.Length;i++)
		{
			libao[i].gameObject.SetActive(false);
		}
		libaoPlane.SetActive(false);
		libaoOpen = false;
		
		if(GameHUD.Instance != null)
		LevelControl.isPause = false;
	}
	
	/// <summary>
	/// Each buy method sends the same billing code its open method uses when the billing switch is
	/// on.
	/// </summary>
	public void buyLibao1()
	{
		SdkControl.onBilling(2);
	}
	public void buyLibao2()
	{
		SdkControl.onBilling(6);
	}
	public void buyLibao3()
	{
		SdkControl.onBilling(8);
	}
	public void buyLibao4()
	{
		SdkControl.onBilling(9);
	}
	public void buyLibao5()
	{
		SdkControl.onBilling(13);
	}
	public void buyLibao6()
	{
		SdkControl.onBilling(10);
	}
	public void buyLibao7()
	{
		SdkControl.onBilling(11);
	}
	/// <summary>
	/// No billing call is made; the rewards are granted directly.
	/// </summary>
	public void buyLibao8()
	{
		buyLibaoOK8();
	}
	
	public void buyLibaoOK1()
	{
		Shop.Instance.buyGoldOK(2);
		
		closeLibao1();
	}
	public void buyLibaoOK2()
	{
		Shop.Instance.buyDiamondOK(2);
		
		closeLibao2();
	}
	public void buyLibaoOK3()
	{
		// Grants hero 1 and the two items marked as owned, then updates achievements 11 and 12 and
		// removes the lobby entry for this pack.
		GameData.Instance.buyHeroOK(1);
		
		//加比纳
		GameBean.jinzhanBean[2].yongyou = 1;
		GameBean.qiangxieBean[4].yongyou = 1;
		GameData.setChengjiu(11,1,0);
		GameData.setChengjiu(12,1,0);
		
		closeLibao3();
		
		if(Lobby.Instance != null)
		Lobby.Instance.libao1.SetActive(false);
		if(Map.Instance != null)
		Map.Instance.buyLibaoOK();
		
		GameData.Instance.openTips1(parent,"获得加比纳套装");
	}
	public void buyLibaoOK4()
	{
		GameData.Instance.buyHeroOK(2);
		
		//吉亚多
		GameBean.jinzhanBean[1].yongyou = 1;
		GameBean.qiangxieBean[6].yongyou = 1;
		GameData.setChengjiu(11,1,0);
		GameData.setChengjiu(12,1,0);
		
		closeLibao4();
		
		if(Lobby.Instance != null)
		Lobby.Instance.libao2.SetActive(false);
		if(Map.Instance != null)
		Map.Instance.buyLibaoOK();
		
		GameData.Instance.openTips1(parent,"获得吉亚多套装");
	}
	public void buyLibaoOK5()
	{
		closeLibao5();
	}
	
	public void buyLibaoOK6()
	{
		// Adds 10 to each of items 0, 1 and 2; the HUD counts are refreshed only when a HUD
		// exists.
		GameData.itemData[0].num+=10;
		GameData.itemData[1].num+=10;
		GameData.itemData[2].num+=10;
		
		GameData.Instance.openTips1(parent,"医疗包" + 10 + ",援护攻击" + 10 + ",手雷" + 10);
		
		closeLibao6();
		
		if(GameHUD.Instance != null)
		{
			GameHUD.Instance.setItemNum();
		}
	}
	public void buyLibaoOK7()
	{
		Gold.setGold(GameData.gold + 500);
		Diamond.setDiamond(GameData.diamond + 50);
		
		GameData.itemData[0].num+=2;
		
		GameData.Instance.openTips1(parent,"金币" + 500 + ",钻石" + 50 + ",医疗包" + 2);
		
		// Marks this pack as bought, which sends later closeLibao8a chains to panel 6.
		GameData.isBuyXinShouBox = 1;
		
		closeLibao7();
	}
	
	public void buyLibaoOK8()
	{
		Gold.setGold(GameData.gold + 100);
		Diamond.setDiamond(GameData.diamond + 10);
		
		GameData.itemData[0].num++;
		
		GameData.Instance.openTips1(parent,"金币" + 100 + ",钻石" + 10 + ",医疗包" + 1);
		
		// Closing goes through closeLibao8a, so it may open panel 6 or 7 right after.
		closeLibao8();
	}
	
	public void openLingqulibao(int id)
	{
		libaoPlane.SetActive(true);
		
		// Ids other than 0, 1 or 2 show only the background plane.
		switch(id)
		{
			case 0:
				yiliaolibao.SetActive(true);
				break;
			case 1:
				zhiyuanlibao.SetActive(true);
				break;
			case 2:
				shouleilibao.SetActive(true);
				break;
		}
	}
	public void closeYiliaolibao(int id)
	{
		yiliaolibao.SetActive(false);
		zhiyuanlibao.SetActive(false);
		shouleilibao.SetActive(false);
		
		// id indexes itemData directly, so it has to be a valid item index; the new count is saved
		// at once.
		GameData.itemData[id].num++;
		SaveData.save();
		
		libaoPlane.SetActive(false);
		
		if(Lobby.libaoID > 0)
		{
			// Next(0,3) gives 0, 1 or 2. Case 0 offers pack 4 unless skin 2 is owned, case 1
			// offers pack 3 unless skin 1 is owned, and every fallback opens pack 6.
			int num = rand.Next(0,3);
			switch(num)
			{
			case 0:
				if(GameBean.pifuBean[2].yongyou == 0)
				openLibao4();
				else
				   openLibao6();
				break;
			case 1:
				if(GameBean.pifuBean[1].yongyou == 0)
				openLibao3();
				else
				 openLibao6();
				break;
			case 2:
				openLibao6();
				break;
			}
		}
	}
}
