/*
 * Leaderboard row that, when its avatar is clicked, fetches the player's profile by facebookId and
 * opens it in a popup, with a waiting popup shown during the request.
 */
using BraroTo;
using BraroTo.Message.Impl;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class UIPlayerElement : MonoBehaviour
{
    public int id;
    public string facebookId
    {
        get;
        set;
    }

    public Text txtNumber;

    public Text txtName;
    
    public Text txtPointPVP;

    public Image imgAvatar;
    public Image imgRank;
    public List<Image> imgStar;
  
    private Sprite defaultAvatar;

    ProfileBehaviour mProfileBehaviour;
    // Use this for initialization
    private void Start()
    {
        // The sprite present at start is kept so ResetAvatar can restore it after the avatar
        // changes.
        defaultAvatar = imgAvatar.sprite;
        if(txtNumber != null)
            txtNumber.text = id + "";

        imgAvatar.GetComponent<Button>().onClick.AddListener( ()=> { OnAvatarClick(); });

        // ProfileBehaviour must sit on the same GameObject, since it is looked up with
        // GetComponent.
        mProfileBehaviour = GetComponent<ProfileBehaviour>();
    }

    public void ResetAvatar()
    {
        imgAvatar.sprite = defaultAvatar;
    }

    public void OnAvatarClick()
    {
        Debug.Log("A");
        if (  string.IsNullOrEmpty( facebookId )  )
            return;
        TordeFen.SingletonPopup<UIWating>.Instance.Show();
        // Both arguments name CallbackClickAvatar; each delegate's parameter type picks the
        // overload, one taking the profile response and the other a bool that only closes the
        // waiting popup.
        mProfileBehaviour.RequestData(  facebookId,  CallbackClickAvatar , CallbackClickAvatar );
    }

    void CallbackClickAvatar( GetUserScoreResponse result  )
    {
        
        User user = Singleton<DungRequestBehaviour>.Instance.ConvertToUser( result.user );
        
        
        // The profile popup opens only once the waiting popup has finished hiding.
        TordeFen.SingletonPopup<UIWating>.Instance.Hide(() =>
        {
            TordeFen.SingletonPopup<UIFriendLeaderboard>.Instance.Show(user, imgAvatar.sprite, false, result.rankGlobal,
                result.rankCountry );
        });

    }

    void CallbackClickAvatar(bool result)
    {
        TordeFen.SingletonPopup<UIWating>.Instance.Hide();
    }


}
