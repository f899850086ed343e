/*
 * One exchange slot in the event shop, trading a fixed event-coin cost (acoinexchange) for the
 * reward chosen by task. Manager writes currentAcoin into each slot and calls review. review shows
 * a locked overlay when coins fall short, or swaps the slot for its done marker once the pack is
 * bought or its item is already owned. ClickExchange checks the stored balance, asks for
 * confirmation and grants the reward. exchange() then writes the new balance and has Manager
 * reload every slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeAward : MonoBehaviour {
	public Text AcoinExchange;
	public int task;
	public int acoinexchange;
	public int currentAcoin;
	public GameObject deactive;
	public GameObject exchageDone;
	public Manager manager;

	void Start () {

		AcoinExchange.text=acoinexchange.ToString();
	}

	void OnEnable()
	{
		// Setting the label here as well refreshes it each time the slot becomes active.
		AcoinExchange.text=acoinexchange.ToString();	
	}
	public void exchange()
	{
		// Deducts from the currentAcoin that Manager supplied, not from a fresh read. For example,
		// 7000 held and a 6000 pack leave 1000, which is stored and passed to Manager.reload to
		// re-review all slots.
		int balance=currentAcoin-acoinexchange;
		DecodeData.Set("coin"+GAMESTATE.nameEvent,balance);
		Debug.Log(balance);
		manager.reload(balance);

	}
	//================kiểm tra đổi thưởng chưa=====================
	public void review()
	{
		// The PackEvent key joins the event name and this slot's cost, so each cost is tracked
		// separately per event; 0 means not yet bought.
		if(PlayerPrefs.GetInt("PackEvent"+GAMESTATE.nameEvent+acoinexchange,0)==0)
		{
			if(currentAcoin<acoinexchange){

				deactive.SetActive(true);

			}
			else
			{
				deactive.SetActive(false);
			}
		}

		else
		{
			exchageDone.SetActive(true);
			gameObject.SetActive(false);
		}
        // Separately from the bought flag, the cost value picks an owned-item flag, and if the
        // player already holds that item the slot is hidden as done. Costs not listed here rely on
        // the flag alone.
        switch (acoinexchange)
        {
            case 6000:
                {
                    if (DecodeData.Get(GAMESTATE.CARD_QUEST_DROP, 0) >= 2)
                    {
                        exchageDone.SetActive(true);
                        gameObject.SetActive(false);
                    }
                }
                break;
            case 12000:
                if (DecodeData.Get(GAMESTATE.CARD_DRONE_TIME, 0) >= 3)
                {
                    exchageDone.SetActive(true);
                    gameObject.SetActive(false);
                }
                break;
            case 25000:
                if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_ICE, 0) == 1)
                {
                    exchageDone.SetActive(true);
                    gameObject.SetActive(false);
                }
                break;
            case 35000:
                if (DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE, 0) == 1)
                {
                    exchageDone.SetActive(true);
                    gameObject.SetActive(false);
                }
                break;
            case 60000:
                if (DecodeData.Get(GAMESTATE.SKIN + 43, 0) == 1)
                {
                    exchageDone.SetActive(true);
                    gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
	}


	public void ClickExchange()
	{
		Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK, false);	
		// Reads the stored balance rather than currentAcoin; with too few coins the click only
		// plays the sound.
		if(DecodeData.Get("coin"+GAMESTATE.nameEvent,0)>=acoinexchange)
		{
            Localization.LocalizationManager lc = TSingleton<Localization.LocalizationManager>.Instance;
            TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(lc.GetLocalizedValue(LocalizationKey.txt_do_you_buy_item), delegate ()
            {
				Singleton<AnalysticManager>.Instance.CollectAwardEvent(task);
				// Tasks 8 and 9 are marked bought only after event level 10, so a refused try stays
				// open to buy later.
				if ((task != 8 && task != 9) || DecodeData.Get($"Level{GAMESTATE.nameEvent}", 1) > 10)
				{					
					PlayerPrefs.SetInt("PackEvent" + GAMESTATE.nameEvent + acoinexchange, 1);
				}
				
				// Each case grants its reward and calls exchange() to deduct the cost and refresh,
				// and most show the reward popup.
				switch (task)
				{
					case 1:
						Singleton<GoldInapp>.Instance.UpdateGold(1000, CollectGold.Event);
						ItemManager.numPower += 1;
						Singleton<ItemManager>.Instance.UpdateNumPower(false);
						exchange();
						UIRewardAll.instance.ShowItem(new int[2] { (int)TypeRewardAll.GOLD, (int)TypeRewardAll.ITEM_POWER }, new int[2] { 1000, 1 }, false, false, 0, null);
					break;
					case 2:
						Singleton<GoldInapp>.Instance.UpdateCrystal(2, CollectCrystal.Event);
						ItemManager.numBoom += 2;
						Singleton<ItemManager>.Instance.UpdateNumBoom(false);
						
						exchange();
						UIRewardAll.instance.ShowItem(new int[2] { (int)TypeRewardAll.CRYSTAL, (int)TypeRewardAll.ITEM_BOMB }, new int[2] { 2, 2 }, false, false, 0, null);
					break;
					case 3:
						Singleton<GoldInapp>.Instance.UpdateGold(4000, CollectGold.Event);
						ItemManager.numShield += 3;
						Singleton<ItemManager>.Instance.UpdateNumShield(false);
						exchange();
						UIRewardAll.instance.ShowItem(new int[2] { (int)TypeRewardAll.GOLD, (int)TypeRewardAll.ITEM_SHIELD }, new int[2] { 4000, 3 }, false, false, 0, null);
					break;
					case 4:
						Singleton<GoldInapp>.Instance.UpdateCrystal(5, CollectCrystal.Event);
						ItemManager.numLife += 5;
						Singleton<ItemManager>.Instance.UpdateNumLife(false);
						exchange();
						UIRewardAll.instance.ShowItem(new int[2] { (int)TypeRewardAll.CRYSTAL, (int)TypeRewardAll.ITEM_LIFE }, new int[2] { 5, 5 }, false, false, 0, null);
					break;
					case 5:
						Singleton<GoldInapp>.Instance.UpdateGold(10000, CollectGold.Event);
						Singleton<GoldInapp>.Instance.UpdateCrystal(10, CollectCrystal.Event);
						exchange();
						UIRewardAll.instance.ShowItem(new int[2] { (int)TypeRewardAll.CRYSTAL, (int)TypeRewardAll.GOLD }, new int[2] { 10, 10000 }, false, false, 0, null);
					break;
					case 6:
						// Only raises the stored value to 2; a higher stored value is kept.
						if (DecodeData.Get(GAMESTATE.CARD_QUEST_DROP, 0) < 2)
						{
							DecodeData.Set(GAMESTATE.CARD_QUEST_DROP, 2);
						}
						exchange();
						UIRewardAll.instance.ShowItem(new int[1] { (int)TypeRewardAll.CARD_QUEST_DROP }, new int[1], false, false, 0, null);
					break;
					case 7:
						if (DecodeData.Get(GAMESTATE.CARD_DRONE_TIME, 0) < 3)
						{
							DecodeData.Set(GAMESTATE.CARD_DRONE_TIME, 3);
						}
						exchange();
						UIRewardAll.instance.ShowItem(new int[1] { (int)TypeRewardAll.CARD_DRONE_TIME }, new int[1], false, false, 0, null);
					break;
					case 8:
						// Granted when the event is in status 3 or the event level is past 10;
						// otherwise no coins are taken and the unlock message is shown.
						if (TimeEvent.status == 3 || DecodeData.Get($"Level{GAMESTATE.nameEvent}", 1) > 10)
						{
							DecodeData.Set(GAMESTATE.ITEM_SHIELD_ICE, 1);
						  	exchange();
						  	UIRewardAll.instance.ShowItem(new int[1] { (int)TypeRewardAll.ITEM_SHIELD_ICE }, new int[1], false, false, 0, null);
						}
						else
						{
							TordeFen.SingletonPopup<DialogConfirm>.Instance.Show("New item require defeat boss level 10 to UNLOCK");
						}						
					break;
					case 9:
						if (TimeEvent.status == 3 || DecodeData.Get($"Level{GAMESTATE.nameEvent}", 1) > 10)
						{
							DecodeData.Set(GAMESTATE.ITEM_SHIELD_FIRE, 1);
							exchange();
							UIRewardAll.instance.ShowItem(new int[1] { (int)TypeRewardAll.ITEM_SHIELD_FIRE }, new int[1], false, false, 0, null);
						}
						else
						{
							TordeFen.SingletonPopup<DialogConfirm>.Instance.Show("New item require defeat boss level 10 to UNLOCK");
						}
					break;
					case 10:
						// Sets the flag at GAMESTATE.SKIN + 43, the same key review checks for the
						// 60000 slot, and shows a done dialog instead of the reward popup.
						DecodeData.Set(GAMESTATE.SKIN + 43, 1);
					    TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue(LocalizationKey.btn_done));
						exchange();
					break;
				}
            }, null);
		}
	}


}
