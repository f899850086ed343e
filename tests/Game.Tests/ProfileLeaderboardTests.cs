/*
 * Builds a UIFriendLeaderboard popup with its list fields filled to fixed sizes, then drives it
 * directly through Show or through rows that fetch a profile from the server's profiles table. The
 * constructor touches the DungRequestBehaviour singleton so it exists before any row sends a
 * request. The FBAvatarDownloader tests count entries in server.received to tell a real request
 * from a cached answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraroTo.Data;
using TordeFen;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// Leaderboard rows open the profile the server holds; avatars are downloaded once.
    public class ProfileLeaderboardTests : ServerTest
    {
        public ProfileLeaderboardTests()
        {
            _ = Singleton<DungRequestBehaviour>.Instance;
        }

        static UIFriendLeaderboard ProfilePopup()
        {
            UIFriendLeaderboard popup = Host.Wire(Make<UIFriendLeaderboard>());
            // The sizes cover the indexes the tests read, such as listSpaceshipObject[3],
            // fxSkinShip[9] and borderCard[9].
            popup.listSpaceshipObject = Many(4, () => new GameObject());
            popup.spaceShip = Many(10, () => Make<Image>());
            popup.fxSkinShip = Many(10, () => new GameObject());
            popup.skinSpaceShip = Many(10, () => new SkinSpaceShip { defaultSkin = new Sprite(), Skin1 = new Sprite(), Skin2 = new Sprite(), Skin3 = new Sprite() });
            popup.miniShip = Many(SyncDataUtil.MAX_DRONE, () => Make<Image>());
            popup.borderCard = Many(10, () => Make<Image>());
            popup.iconCard = Many(10, () => Make<Image>());
            popup.activeIconCard = Many(10, () => new Sprite());
            popup.typeCard = Many(4, () => new Sprite());
            popup.gameObject.SetActive(false);
            return popup;
        }

        /// <summary>
        /// Calls make once per item, so no two list entries share one object.
        /// </summary>
        static List<T> Many<T>(int count, Func<T> make)
        {
            return Enumerable.Range(0, count).Select(i => make()).ToList();
        }

        [Fact]
        public void AProfileShowsNoneOfThePreviousProfilesShipsDronesOrCards()
        {
            UIFriendLeaderboard popup = ProfilePopup();
            // borderCard[0] starts with a blank sprite so the test can show that the second Show
            // restores it.
            Sprite blankCard = popup.borderCard[0].sprite = new Sprite();
            // The first profile's packed values turn on fxSkinShip[9] and give borderCard[0]
            // typeCard[3], and the next profile must not inherit either.
            popup.Show(new User { name = "Bo", mainShip = 2, listSpaceShip = 1000000003, listMiniShip = 11111111, listCard = 4000000001 }, null, false);
            Assert.Equal((true, popup.typeCard[3]), (popup.fxSkinShip[9].activeSelf, popup.borderCard[0].sprite));

            // These flags, set before the own-profile Show (last argument true), make subGold
            // visible, and the later Show of Bo with false hides it again.
            PlayerPrefs.SetInt("Golden_Subscription", 1);
            DecodeData.Set("NewGoldSub", 1);
            popup.Show(new User { name = "Me", mainShip = 3, listMiniShip = 1000000, listCard = 1 }, null, true);
            // mainShip 3 shows only the fourth ship object, with fxSkinShip[9] off and
            // spaceShip[0] coloured black.
            Assert.Equal(new[] { false, false, false, true }, popup.listSpaceshipObject.Select(o => o.activeSelf));
            Assert.Equal((false, Color.black), (popup.fxSkinShip[9].activeSelf, popup.spaceShip[0].color));
            // Only the first drone image is white. borderCard[0] is back to blank, iconCard[0] is
            // empty and borderCard[9] holds typeCard[0].
            Assert.Equal((Color.white, Color.black), (popup.miniShip[0].color, popup.miniShip[1].color));
            Assert.Equal((blankCard, null, popup.typeCard[0]), (popup.borderCard[0].sprite, popup.iconCard[0].sprite, popup.borderCard[9].sprite));
            Assert.True(popup.subGold.gameObject.activeSelf);
            popup.Show(new User { name = "Bo" }, null, false);
            Assert.False(popup.subGold.gameObject.activeSelf);
        }

        [Fact]
        public void AvatarTapRequestsThatPlayersProfileAndOpensItsPopup()
        {
            // p2 is seeded with more points in another country, so p1 is expected at global rank 2
            // and country rank 1.
            server.profiles["p1"] = new UserScore { id = "p1", nickname = "Ace", country = "VN", endless = 1234, level = 7, pvpPoint = 500, vip = 1, winRate = 55, clanName = "Stars" };
            server.profiles["p2"] = new UserScore { id = "p2", nickname = "Bo", country = "US", pvpPoint = 900 };
            UIFriendLeaderboard popup = ProfilePopup();
            UIPlayerElement row = Host.Wire(Make<UIPlayerElement>());
            row.gameObject.AddComponent<ProfileBehaviour>();
            row.imgAvatar.gameObject.AddComponent<Button>();
            row.imgAvatar.sprite = new Sprite();
            Host.Step();

            // With no facebookId a tap sends nothing, and server.received is still empty after 0.2
            // seconds.
            row.imgAvatar.GetComponent<Button>().onClick.Invoke();
            Host.Run(0.2f);
            Assert.Empty(server.received);
            row.facebookId = "p1";
            row.imgAvatar.GetComponent<Button>().onClick.Invoke();
            // The waiting popup opens as soon as the tap is handled and closes once the profile
            // popup shows.
            Assert.True(SingletonPopup<UIWating>.Instance.gameObject.activeSelf);
            Assert.True(Wait(() => popup.gameObject.activeSelf));
            Assert.False(SingletonPopup<UIWating>.Instance.gameObject.activeSelf);
            // endless 1234 gets a thousands separator, and the level number is wrapped in a yellow
            // color tag.
            Assert.Equal(("Ace", "1,234", "Lv <color=Yellow>7</color>"), (popup.txtName.text, popup.txtEndless.text, popup.txtLevel.text));
            Assert.Equal(("2", "1", "55%"), (popup.txtRankGlobal.text, popup.txtRankCountry.text, popup.txtWinRate.text));
            // The row's avatar sprite is reused and vip 1 picks sprVip[1]. For another player's
            // profile the history and mail buttons show and the account button stays hidden.
            Assert.Equal((row.imgAvatar.sprite, popup.sprVip[1]), (popup.imgAvatar.sprite, popup.imgVip.sprite));
            Assert.Equal((true, "Stars"), (popup.avatarClan.gameObject.activeSelf, popup.nameClan.text));
            Assert.Equal((true, true, false), (popup.btnHistoryPvP.gameObject.activeSelf, popup.btnMail.gameObject.activeSelf, popup.btnAccount.gameObject.activeSelf));
        }

        [Fact]
        public void ClanBossRowTapOnAnUnknownPlayerOnlyClosesTheWaitingPopup()
        {
            UIFriendLeaderboard popup = ProfilePopup();
            TopClanBoss row = Host.Wire(Make<TopClanBoss>());
            // Index 0 is displayed as rank 1, and score 12345 gets a separator.
            row.Show(new TopClanBossRecord { userId = "ghost", name = "Ghost", score = 12345 }, 0);
            Assert.Equal(("1", "12,345"), (row.txtTop.text, row.txtScore.text));
            Host.Step();

            // ghost has no profile on the server, so the waiting popup closes and the profile
            // popup stays hidden.
            row.clickAvatar.onClick.Invoke();
            Assert.True(SingletonPopup<UIWating>.Instance.gameObject.activeSelf);
            Assert.True(Wait(() => !SingletonPopup<UIWating>.Instance.gameObject.activeSelf));
            Assert.False(popup.gameObject.activeSelf);
        }

        [Fact]
        public void AvatarIsDownloadedOnceThenServedFromTheCache()
        {
            FBAvatarDownloader avatars = Singleton<FBAvatarDownloader>.Instance;
            Image first = Make<Image>(), second = Make<Image>();
            // The first call requests /42/picture and sets a sprite. The second call for the same
            // id gets the same Sprite at once, and no second request follows within half a second.
            avatars.DownloadAvatar(first, "42");
            Assert.True(Wait(() => first.sprite != null));
            Assert.Equal(new object[] { "/42/picture" }, server.received);

            avatars.DownloadAvatar(second, "42");
            Assert.Same(first.sprite, second.sprite);
            Host.Run(0.5f);
            Assert.Single(server.received);
        }

        [Fact]
        public void AFailedGoogleAvatarDownloadIsTriedAgainOnTheNextCall()
        {
            FBAvatarDownloader avatars = Singleton<FBAvatarDownloader>.Instance;
            Image image = Make<Image>();
            // failNext 1 makes the first download fail: the image still gets a sprite and nothing
            // is added to server.received. The next call for g1 then sends a new request instead
            // of reusing the failure.
            server.failNext = 1;
            avatars.LoadOrDownloadGoogleAvatar(image, "g1", "http://avatars.example/g1/picture");
            Assert.True(Wait(() => image.sprite != null));
            Assert.Empty(server.received);

            avatars.LoadOrDownloadGoogleAvatar(image, "g1", "http://avatars.example/g1/picture");
            Assert.True(Wait(() => server.received.Count == 1));
        }
    }
}
