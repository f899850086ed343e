/*
 * Tests the event screens against the test server that ServerTest provides. They cover the hub's
 * panel switching, the end-of-event gift, the coin pack and free coins, the exchange slots, the
 * entry button and the endless leaderboard. The constructor loads the Start scene and clears
 * shared statics: login, event status, event name, user id, gift flag and cached event rows.
 * OpenEventHub builds the hub inactive, wires its user row and exchange slots with tasks and
 * prices, and only then activates it. Steps that go through the server are awaited with Wait
 * before anything is asserted.
 */
using System;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// The event hub (Manager), its exchange slots, the event button and the endless rows.
    public class EventHubTests : ServerTest
    {
        public EventHubTests()
        {
            SceneManager.LoadScene("Start");
            Host.Step();
            FB.LogInAs(null);
            TimeEvent.status = 0;
            GAMESTATE.nameEvent = "ev1";
            GAMESTATE.user_id = "me";
            GAMESTATE.CheckClamGive = 0;
            GAMESTATE.EV.Clear();
            _ = Singleton<DungRequestBehaviour>.Instance;
        }

        /// The event scene's hub, its slots and its own leaderboard row wired as the scene holds them.
        static Manager OpenEventHub(params int[] slotCosts)
        {
            var go = new GameObject("Event");
            go.SetActive(false);
            Manager hub = Host.Wire(go.AddComponent<Manager>());
            // topeventMain is pointed at the leaderboard's top row.
            hub.topeventMain = hub.topeventleader;
            Host.Wire(hub.user);
            for (int i = 0; i < hub.exchange.Length; i++)
            {
                hub.exchange[i].manager = hub;
                Host.Wire(hub.exchange[i]);
                hub.exchange[i].task = i + 1;
                // Slot i gets task i + 1 and its given cost. A slot without a given cost costs
                // 100000, more coins than any test holds.
                hub.exchange[i].acoinexchange = i < slotCosts.Length ? slotCosts[i] : 100000;
            }
            go.SetActive(true);
            return hub;
        }

        /// <summary>
        /// Calls the non-public OnMouseUpAsButton through reflection. Unity calls this handler when
        /// a click is released over the same collider it started on.
        /// </summary>
        static void Click(MonoBehaviour target)
        {
            target.GetType().GetMethod("OnMouseUpAsButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }

        [Fact]
        public void HubSwitchesPanelsAndBackReturnsToMain()
        {
            // With status 2 the hub shows the level frame. At 1 of 20 the bar fill is 0.05.
            TimeEvent.status = 2;
            Manager hub = OpenEventHub();
            Host.Step();
            Assert.True(hub.Levelframe.activeSelf);
            Assert.False(hub.GiveGift.activeSelf);
            Assert.Equal(("1/20", 0.05f), (hub.ProcessGame.text, hub.levelframe.fillAmount));

            // The exchange, leaderboard and in-app panels each replace Main, and Back returns to
            // Main from each. Back on Main loads the Home scene after 1.5 seconds.
            hub.ButtonExchange();
            Assert.Equal((true, false, false), (hub.Exchange.activeSelf, hub.Main.activeSelf, hub.fxEvent.activeSelf));
            hub.Back();
            Assert.Equal((false, true, true), (hub.Exchange.activeSelf, hub.Main.activeSelf, hub.fxEvent.activeSelf));
            hub.ButtonLeaderBoard();
            Assert.Equal((true, false), (hub.Leadboard.activeSelf, hub.Main.activeSelf));
            hub.Back();
            hub.OnpenIap();
            Assert.Equal((true, false), (hub.Iap.activeSelf, hub.Main.activeSelf));
            hub.Back();
            Assert.Equal((false, true), (hub.Iap.activeSelf, hub.Main.activeSelf));

            hub.Back();
            Host.Run(1.5f);
            Assert.Equal("Home", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void EndedEventShowsTheRankGiftClaimsItOnceThroughTheServer()
        {
            // Three scores are pushed as three users in turn, and each is awaited until its row
            // appears. The rows come back ordered by coins: a, me, b.
            foreach (var (id, coin) in new[] { ("a", 900), ("me", 700), ("b", 500) })
            {
                GAMESTATE.user_id = id;
                DungRequestBehaviour.mPushEvent.Request(coin, 5);
                Assert.True(Wait(() => GAMESTATE.EV.Exists(r => r.userId == id)));
            }
            Assert.Equal(new[] { "a", "me", "b" }, GAMESTATE.EV.ConvertAll(r => r.userId));
            GAMESTATE.user_id = "me";

            // With status 3, login as "me" and campaign level 4, the event button loads the Event
            // scene. It records CheckClamGive 1 and rank 2.
            TimeEvent.status = 3;
            FB.LogInAs("me");
            DecodeData.Set(GAMESTATE.LEVEL, 4);
            Click(Host.Wire(Make<ButtonEvent>()));
            Assert.True(Wait(() => SceneManager.GetActiveScene().name == "Event"));
            Assert.Equal((1, 2), (GAMESTATE.CheckClamGive, GAMESTATE.rank));

            // Rank 2 opens on the gift panel, which shows 50000 coins and 50 crystals.
            Manager hub = OpenEventHub();
            Assert.Equal((true, false), (hub.GiveGift.activeSelf, hub.Levelframe.activeSelf));
            Assert.Equal(("50000", "50", "Your reward"), (hub.GiftCoin.text, hub.GifCrystal.text, hub.Title.text));

            // Claiming pays those amounts into GOLD and CRYSTAl, hides the coin text and sends a
            // ClaimAwardEventRequest to the server.
            hub.ClamGiveEvent();
            Assert.Equal((50000, 50), (DecodeData.Get(GAMESTATE.GOLD), DecodeData.Get(GAMESTATE.CRYSTAl)));
            Assert.Equal((false, "Gift received"), (hub.GiftCoin.gameObject.activeSelf, hub.Title.text));
            Assert.True(Wait(() => server.received.Exists(r => r is ClaimAwardEventRequest)));

            // The local flag is cleared, and FirebaseManager's server read then sets it to 2 after
            // the claim.
            GAMESTATE.CheckClamGive = 0;
            bool? read = null;
            TSingleton<FirebaseManager>.Instance.CheckGiveGift(ok => read = ok);
            Assert.True(Wait(() => read == true));
            Assert.Equal(2, GAMESTATE.CheckClamGive);
            FB.LogInAs(null);
        }

        [Fact]
        public void CoinPackOnTheDefaultStoreGrantsNothing()
        {
            DialogConfirm dialog = Host.Wire(Make<DialogConfirm>());
            dialog.gameObject.SetActive(false);
            // 30 event coins are stored under "coinev1" before the hub opens.
            DecodeData.Set("coinev1", 30);
            Manager hub = OpenEventHub();
            hub.OnpenIap();
            // On the default store the pack's price text is empty.
            Assert.Equal("", hub.pricepack[0].text);

            // inappp(123) shows no dialog, and inappp(400) shows the failure message. Neither
            // changes the 30 coins.
            hub.inappp(123);
            Assert.False(dialog.gameObject.activeSelf);
            hub.inappp(400);
            Assert.Equal("The payment failed.", dialog.txtMessage.text);
            Assert.Equal((30, "30"), (DecodeData.Get("coinev1"), hub.framecoin.text));
        }

        [Fact]
        public void FreeCoinButtonUnlocksWhenItsCountdownEndsAndAVideoRelocksIt()
        {
            Host.Wire(Make<UIRewardAll>()).sprItems = new Sprite[57];
            Make<IronSourceManager>();
            // The countdown's end is stored as DateTime.ToBinary text three seconds ahead. The
            // button therefore starts locked and is free after 3.5 seconds.
            PlayerPrefs.SetString("CountDownFreeEvent", DateTime.Now.AddSeconds(3).ToBinary().ToString());
            Manager hub = OpenEventHub();
            Host.Step();
            Assert.False(hub.btnFreeCoin.interactable);
            Assert.StartsWith("00:00:0", hub.txtCountTime.text);
            Host.Run(3.5f);
            Assert.True(hub.btnFreeCoin.interactable);
            Assert.Equal("", hub.txtCountTime.text);

            // A watched video pays 5 to 10 event coins and restarts the countdown, which locks the
            // button again.
            IronSource.Agent.rewardedVideoReady = true;
            hub.ClickFreeGold();
            Host.Run(31);
            Assert.InRange(DecodeData.Get("coinev1"), 5, 10);
            Assert.False(hub.btnFreeCoin.interactable);
            Assert.StartsWith("00:0", hub.txtCountTime.text);

            // The hub's balance follows the video's coins, so a later change keeps them.
            int coins = DecodeData.Get("coinev1");
            // UpdateEventCoin(1) adds one to the stored balance, video coins included.
            hub.UpdateEventCoin(1);
            Assert.Equal(coins + 1, DecodeData.Get("coinev1"));
        }

        [Fact]
        public void ExchangeSlotSpendsCoinsForItsRewardAndGreysOutWhenShort()
        {
            DialogConfirm dialog = Host.Wire(Make<DialogConfirm>());
            dialog.gameObject.SetActive(false);
            Host.Wire(Make<UIRewardAll>()).sprItems = new Sprite[57];
            // numPower is static, so its starting value is kept and the grant is checked as one
            // more.
            int power = ItemManager.numPower;
            DecodeData.Set("coinev1", 12600);
            // With 12600 coins, the 500 slot is affordable, and the 100000 slot shows deactive.
            Manager hub = OpenEventHub(500, 100000, 12000);
            hub.ButtonExchange();
            ExchangeAward cheap = hub.exchange[0], dear = hub.exchange[1];
            Assert.Equal((false, true), (cheap.deactive.activeSelf, dear.deactive.activeSelf));

            // The greyed slot opens no dialog. The cheap slot opens a confirm, and Yes accepts it.
            dear.ClickExchange();
            Assert.False(dialog.gameObject.activeSelf);
            cheap.ClickExchange();
            Host.Step();
            dialog.btnYes.onClick.Invoke();
            // 12600 - 500 = 12100 coins. Task 1 pays 1000 gold and one power item, then hides its
            // slot and shows it as done.
            Assert.Equal((12100, "12100"), (DecodeData.Get("coinev1"), hub.framecoin.text));
            Assert.Equal((1000, power + 1), (DecodeData.Get(GAMESTATE.GOLD), ItemManager.numPower));
            Assert.Equal((false, true), (cheap.gameObject.activeSelf, cheap.exchageDone.activeSelf));
            Assert.True(dear.deactive.activeSelf);

            // The drone-time card slot grants the card its done check reads.
            hub.exchange[2].task = 7;
            hub.exchange[2].ClickExchange();
            Host.Step();
            dialog.btnYes.onClick.Invoke();
            // 12100 - 12000 = 100 coins, and task 7 stores 3 drone-time cards.
            Assert.Equal((100, 3), (DecodeData.Get("coinev1"), DecodeData.Get(GAMESTATE.CARD_DRONE_TIME)));
            Assert.False(hub.exchange[2].gameObject.activeSelf);
        }

        [Fact]
        public void FireShieldSlotRefusedBeforeEventLevelTenStaysOpen()
        {
            DialogConfirm dialog = Host.Wire(Make<DialogConfirm>());
            dialog.gameObject.SetActive(false);
            DecodeData.Set("coinev1", 40000);
            Manager hub = OpenEventHub(35000);
            // Task 9 costs 35000 out of 40000 coins. Yes takes no coins and grants no fire shield,
            // and the slot shows again when Exchange is reopened.
            hub.exchange[0].task = 9;
            hub.ButtonExchange();
            hub.exchange[0].ClickExchange();
            Host.Step();
            dialog.btnYes.onClick.Invoke();
            Assert.Equal((40000, 0), (DecodeData.Get("coinev1"), DecodeData.Get(GAMESTATE.ITEM_SHIELD_FIRE)));
            hub.Back();
            hub.ButtonExchange();
            Assert.True(hub.exchange[0].gameObject.activeSelf);
        }

        [Fact]
        public void EventButtonShowsTheServersPhaseAndRefusesEntryWithoutLoginOrCampaignLevel()
        {
            DialogConfirm dialog = Host.Wire(Make<DialogConfirm>());
            ButtonEvent button = Host.Wire(Make<ButtonEvent>());
            button.loginface.SetActive(false);
            // The event ends 93784.5 s from now: 86400 + 7200 + 180 + 4.5, which is 1 day, 2
            // hours, 3 minutes. The button shows this as "1 days" and 02:03.
            server.eventName = "ev2";
            server.eventStart = DateTimeOffset.UtcNow.AddHours(-1);
            server.eventEnd = DateTimeOffset.UtcNow.AddSeconds(93784.5);
            // TimeEvent asks the server for the phase. Status 2 is awaited before the button is
            // read.
            Make<TimeEvent>();
            Assert.True(Wait(() => TimeEvent.status == 2));
            Host.Step();
            Assert.Equal("ev2", GAMESTATE.nameEvent);
            Assert.Equal((button.Eventstart, "1 days", "02:03"), (button.imgEvent.sprite, button.txtDay.text, button.txtMinute.text));
            Host.Run(60);
            Assert.Equal("02:02", button.txtMinute.text);

            // Without login the click shows the login prompt. At level 3 it refuses with a message
            // and stays on the scene. At level 4 it loads Event 1.5 s later, though login is
            // cleared after the click.
            Click(button);
            Assert.True(button.loginface.activeSelf);
            FB.LogInAs("me");
            DecodeData.Set(GAMESTATE.LEVEL, 3);
            Click(button);
            Assert.Equal("Pass 3 campaign levels first.", dialog.txtMessage.text);
            Host.Run(1.5f);
            Assert.NotEqual("Event", SceneManager.GetActiveScene().name);

            DecodeData.Set(GAMESTATE.LEVEL, 4);
            Click(button);
            FB.LogInAs(null);
            Host.Run(1.5f);
            Assert.Equal("Event", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void EndlessBoardShowsARowPerServerScoreBestFirst()
        {
            // The scores are added out of order. Ann, with wave 40, fills the first row and Bob
            // the second, and Bob's 90061 seconds show as 1:01:01.
            server.endlessScores.Add(new UserEndless { id = "b", name = "Bob", hightWave = 31, Second = 90061 });
            server.endlessScores.Add(new UserEndless { id = "a", name = "Ann", hightWave = 40, Second = 60 });
            var board = Make<ControllerEndLess>();
            board.listUser = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                board.listUser[i] = new GameObject("row" + i);
                board.listUser[i].SetActive(false);
                // Rows get ranks 1 to 3 and start hidden. The third row stays hidden because only
                // two scores exist.
                Host.Wire(board.listUser[i].AddComponent<Endless>()).rank = i + 1;
            }
            Assert.True(Wait(() => board.listUser[0].activeSelf));
            Host.Step();
            Assert.Equal(new[] { true, true, false }, Array.ConvertAll(board.listUser, r => r.activeSelf));
            Endless bob = board.listUser[1].GetComponent<Endless>();
            Assert.Equal(("Bob", "31", "1:01:01"), (bob.name.text, bob.highWave.text, bob.time.text));
        }
    }
}
