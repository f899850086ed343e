/*
 * Fills the clan card from one full clan info reply, then opens it on the popup stack.
 */
using TordeFen;
using UnityEngine.UI;

/// <summary>
/// A clan's card: avatar, name, level and member count.
/// </summary>
public class UIClanInfor : SingletonPopup<UIClanInfor>
{
    public Image imgAvatar;
    public Text txtName;
    public Text txtLevel;
    public Text txtMembers;

    public void ShowInfor(Clan.ReadFullClanInfoResponse data)
    {
        imgAvatar.sprite = Singleton<GAMESTATE>.Instance.GetAvatarClan(data.avatar, data.avatarVip);
        txtName.text = data.name;
        txtLevel.text = data.level.ToString();
        txtMembers.text = data.members.ToString();
        // Opened only after every field is set, so the card appears with this clan's values.
        Show();
    }
}
