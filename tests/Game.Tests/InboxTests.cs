/*
 * Checks the mail flow between MailHome, PopupBoxInbox, PopupSentMail and the server's mail list:
 * the list is seeded or changed directly, and the widgets must reflect it once their requests
 * complete. In these tests a mail with a null receiver is counted for the user and listed on the
 * system tab. Popup builds an inbox with three message rows, so at most three entries show at
 * once. A DungRequestBehaviour is made before the widgets that send requests.
 */
using System.Linq;
using Clan;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class InboxTests : ServerTest
    {
        /// <summary>
        /// ibId and title share one value so a mail can be found by its title, and createdTime sets
        /// the list order.
        /// </summary>
        static Inbox Mail(string to, string title, long time)
        {
            return new Inbox { ibId = title, senderName = "Admin", receiverId = to, title = title, createdTime = time };
        }

        static PopupBoxInbox Popup()
        {
            // The two tab buttons get Image components because the popup swaps their sprites to
            // mark the active tab.
            var popup = Host.Wire(Make<PopupBoxInbox>());
            popup.btnUser.gameObject.AddComponent<UnityEngine.UI.Image>();
            popup.btnSystem.gameObject.AddComponent<UnityEngine.UI.Image>();
            popup.listMessage = Enumerable.Range(0, 3).Select(i =>
            {
                var row = Host.Wire(Make<OverViewMessage>("message" + i));
                row.transform.SetParent(popup.transform);
                return row;
            }).ToList();
            return popup;
        }

        [Fact]
        public void MailHomeShowsTheUnreadCountTheServerHoldsAndOpensTheInbox()
        {
            // For u1 the unread mails are a and the receiverless c, since b is read and d belongs
            // to u2, so the count shown is 2.
            server.mail.AddRange(new[] { Mail("u1", "a", 1), Mail("u1", "b", 2), Mail(null, "c", 3), Mail("u2", "d", 4) });
            server.mail[1].read = true;
            GAMESTATE.user_id = "u1";
            Make<DungRequestBehaviour>();
            PopupBoxInbox popup = Popup();
            popup.gameObject.SetActive(false);
            var mailHome = Host.Wire(Make<MailHome>());

            Assert.True(Wait(() => mailHome.countMailUnRead.text == "2"));
            Assert.True(mailHome.ojNoti.activeSelf);
            // Opening from the home button shows the inbox on the user tab with the global notice
            // visible.
            mailHome.btnOpenMail.onClick.Invoke();
            Assert.True(popup.gameObject.activeSelf);
            Assert.True(popup.notiGlobal.activeSelf);
            Assert.Equal(typeIb.User, popup.crTypeIb);

            // The count is asked again every 30 seconds; 100 unread mails show as 99+.
            server.mail.AddRange(Enumerable.Range(0, 99).Select(i => Mail(null, "news", i)));
            // After 31 seconds a poll has run, and a, c and the 99 added mails make 101 unread,
            // which is above the display cap.
            Host.Run(31);
            Assert.True(Wait(() => mailHome.countMailUnRead.text == "99+"));
            // With the list cleared, the next poll finds nothing unread and hides the notice
            // object rather than showing 0.
            server.mail.Clear();
            Host.Run(31);
            Assert.True(Wait(() => !mailHome.ojNoti.activeSelf));

            // Without a user id the player is asked for a name first.
            var inputName = Host.Wire(Make<UIInputName>());
            inputName.gameObject.SetActive(false);
            GAMESTATE.user_id = null;
            mailHome.btnOpenMail.onClick.Invoke();
            Assert.True(inputName.gameObject.activeSelf);
        }

        [Fact]
        public void EachTabListsItsKindOfMailAndAnEmptyListShowsTheEmptyPanel()
        {
            server.mail.AddRange(new[] { Mail("u1", "older", 1000), Mail("u1", "newer", 2000), Mail(null, "maintenance", 1500), Mail("u2", "other", 3000) });
            GAMESTATE.user_id = "u1";
            Make<DungRequestBehaviour>();
            PopupBoxInbox popup = Popup();

            // Rows fill newest first: newer (2000) before older (1000). u2's and the system mail
            // are left out, so the third row stays hidden and emptyMail stays off.
            popup.Show(2, 1);
            Assert.True(popup.notiGlobal.activeSelf);
            Assert.True(Wait(() => popup.listMessage[0].gameObject.activeSelf));
            Assert.Equal(new[] { "newer", "older" }, popup.listMessage.Take(2).Select(m => m.txtTitle.text));
            Assert.False(popup.listMessage[2].gameObject.activeSelf);
            Assert.False(popup.emptyMail.activeSelf);
            // The active sprite on btnUser marks the user tab as selected.
            Assert.Equal(popup.active, popup.btnUser.image.sprite);

            // The system tab hides the global notice and lists only the receiverless maintenance
            // mail.
            popup.btnSystem.onClick.Invoke();
            Assert.False(popup.notiGlobal.activeSelf);
            Assert.True(Wait(() => popup.listMessage[0].gameObject.activeSelf));
            Assert.Equal("maintenance", popup.listMessage[0].txtTitle.text);
            Assert.False(popup.listMessage[1].gameObject.activeSelf);

            // With u1's mail removed, switching back to the user tab fetches again, finds nothing,
            // shows emptyMail and hides every row.
            server.mail.RemoveAll(m => m.receiverId == "u1");
            popup.btnUser.onClick.Invoke();
            Assert.True(Wait(() => popup.emptyMail.activeSelf));
            Assert.All(popup.listMessage, m => Assert.False(m.gameObject.activeSelf));

            // Opened again on the user tab, the inbox fetches the new mail.
            server.mail.Add(Mail("u1", "latest", 4000));
            // Closing and showing again must replace the earlier empty result, so latest fills the
            // first row.
            popup.btnClose.onClick.Invoke();
            popup.Show(1, 0);
            Assert.True(Wait(() => popup.listMessage[0].gameObject.activeSelf));
            Assert.Equal("latest", popup.listMessage[0].txtTitle.text);
        }

        [Fact]
        public void AMailSentByOnePlayerReachesAnotherIsOpenedAndDeleted()
        {
            // u2 already holds welcome, so after Ann's mail arrives u2 has 2 unread.
            server.mail.Add(Mail("u2", "welcome", 1));
            GAMESTATE.user_id = "u1";
            GAMESTATE.name = "Ann";
            Make<DungRequestBehaviour>();
            var write = Host.Wire(Make<PopupSentMail>());
            write.Show("Bo", "u2");
            write.inputTitle.text = "hi";
            write.inputContent.text = "race me?";
            // A frame passes before Send, and the writer hiding itself is taken as the sign that
            // the send finished.
            Host.Step();
            write.btnSend.onClick.Invoke();
            Assert.True(Wait(() => !write.gameObject.activeSelf));

            // Switching user_id to u2 makes the later requests fetch the receiver's mail.
            GAMESTATE.user_id = "u2";
            PopupBoxInbox popup = Popup();
            popup.gameObject.SetActive(false);
            var mailHome = Host.Wire(Make<MailHome>());
            Assert.True(Wait(() => mailHome.countMailUnRead.text == "2"));
            mailHome.btnOpenMail.onClick.Invoke();
            OverViewMessage row = popup.listMessage[0];
            Assert.True(Wait(() => row.gameObject.activeSelf));
            // Ann's newer mail fills the first row with sender, title and the unread marker, and
            // its body is checked in the mail the server stored.
            Assert.Equal(("Ann", "hi", true), (row.txtSender.text, row.txtTitle.text, row.unread.activeSelf));
            Assert.Equal("race me?", server.mail.Single(m => m.title == "hi").content);
            Host.Step();

            // Opening marks the mail read: the row's marker clears, and the next 31-second poll
            // drops the count to 1.
            row.btnOpen.onClick.Invoke();
            Assert.True(Wait(() => !row.unread.activeSelf));
            Host.Run(31);
            Assert.True(Wait(() => mailHome.countMailUnRead.text == "1"));

            // Deleting fetches the list again, so welcome moves up into the first row and the
            // second row hides.
            row.btnDelete.onClick.Invoke();
            Assert.True(Wait(() => row.gameObject.activeSelf && row.txtTitle.text == "welcome"));
            Assert.False(popup.listMessage[1].gameObject.activeSelf);
        }

        [Fact]
        public void AFailedFetchShowsTheEmptyPanelAndTheError()
        {
            // The failed fetch must reach the confirm dialog as "Error", leave emptyMail shown,
            // and not leave the waiting overlay open.
            GAMESTATE.user_id = null;
            Make<DungRequestBehaviour>();
            var dialog = Host.Wire(Make<DialogConfirm>());
            dialog.gameObject.SetActive(false);
            PopupBoxInbox popup = Popup();

            // Without a user id the server refuses the user's mail.
            popup.Show(0, 0);
            Assert.True(Wait(() => dialog.gameObject.activeSelf));
            Assert.Equal("Error", dialog.txtMessage.text);
            Assert.True(popup.emptyMail.activeSelf);
            Assert.False(UIWating.Instance.gameObject.activeSelf);
        }
    }
}
