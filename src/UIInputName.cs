/*
 * Popup that asks a player without an id for a name. A name of at least four characters gets a new
 * random 10-character id; both are stored in GAMESTATE and PlayerPrefs, then the popup hides and
 * runs the callback given to Show. The Facebook button instead hands off to the login flow and
 * hides when that calls back. While this popup object exists, shop clicks are blocked.
 */
using TordeFen;
using Localization;
using System;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIInputName : SingletonPopup<UIInputName>
{
    private Action OkAction;
    public Button btnOk;
    public Button btnFacebook;
    public InputField inputName;
    public Text txtError;

    private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
    // Start is called before the first frame update
    void Start()
    {
        btnOk.onClick.AddListener(ClickOk);
        btnFacebook.onClick.AddListener(ShowFacebook);
        // Blocked here and reopened in OnDestroy, so the shop stays locked for this object's
        // lifetime.
        ItemManager.allowClickShop = false;
    }
    private void OnDestroy()
    {
        ItemManager.allowClickShop = true;
    }
    private void ShowFacebook()
    {
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK_GETCOINDAILY);
        SingletonGame<FBManager>.Instance.OnLoginClick((bool callback) =>
        {
            Hide();
        });
    }
    private void ClickOk()
    {
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK_GETCOINDAILY);
        if (CheckInputName(inputName.text))
        {
            // The id is random rather than derived from the name, so the same name entered twice
            // gets two different ids.
            GAMESTATE.user_id = RandomString(10);
            GAMESTATE.name = inputName.text;
            PlayerPrefs.SetString("currentID", GAMESTATE.user_id);
            PlayerPrefs.SetString("NameUser", inputName.text);
            PlayerPrefs.SetString("InputName", inputName.text);
            Hide();
            if (OkAction != null)
            {
                OkAction();
            }
        }
    }

    private static string RandomString(int length)
    {
        // Draws each of the length characters independently from the 50-symbol alphabet, using
        // NextIndex for every pick.
        return new string(Enumerable.Repeat("0123456789ABCDEFGHIJKLMNOPQRSTabcdefghijklmnopqrst", length)
            .Select(s => s[NextIndex(s.Length)]).ToArray());
    }

    private static int NextIndex(int max)
    {
        byte[] bytes = new byte[4];
        random.GetBytes(bytes);
        // Four random bytes form a uint, and the remainder keeps the result in 0..max-1; for
        // example, 123 % 50 = 23.
        return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)max);
    }

    private bool CheckInputName(string strName)
    {
        if (string.IsNullOrEmpty(strName))
        {
            txtError.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_your_name_must_enter_first);
            return false;
        }
        else
        {
            // Length test: "abc" is rejected, while "abcd" passes and clears any earlier error
            // text.
            if (inputName.text.Length < 4)
            {
                txtError.text = LocalizationManager.Instance.GetLocalizedValue(LocalizationKey.msg_name_have_at_least_4);
                return false;
            }
            else
            {
                txtError.text = string.Empty;
            }
           
        }
        return true;
    }
    public void Show(Action OkAction = null)
    {
        this.OkAction = OkAction;
        SoundManager.Instance.PlaySoundUI(GAMESTATE.SOUND_DAILYTASK_START);
        base.Show();
    }
}
