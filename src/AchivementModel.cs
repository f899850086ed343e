/*
 * Drives one achievement row: its title, crystal reward, progress bar, stars and claim button,
 * plus the claim itself. AchivementController.UpdateData fills the row through SetUpData or
 * SetUpFull. SetUpData applies only when the passed index matches this row's index. ClickGetButton
 * raises the level stored in PlayerPrefs under the row's id, grants crystals, reloads every row
 * through the controller and logs analytics events.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
public class AchivementModel : MonoBehaviour {

    /// <summary>
    /// index is matched against the controller's loop index in SetUpData. crystal is the reward for
    /// the current level.
    /// </summary>
    public int index, crystal;
    public Text title;

	public Button btnGet;

	public Image percent;
    public Text txtCrystal;

    string idData;

    public Text txtMax, txtCurrent;
    public GameObject imgDone;
	public GameObject[] listStar;
	bool success;
	public GameObject effectTake;
	public GameObject stampV6;

	public Image[] imgDialog;
	public Sprite sprDisable;


	void Start(){
		btnGet.onClick.AddListener (ClickGetButton);
		// The VIP stamp shows when the VIP level is above 5 and the claim button is inactive.
		if (ItemManager.vip > 5 && !btnGet.gameObject.activeSelf) {
			stampV6.SetActive (true);
		} else {
			stampV6.SetActive (false);
		}
	}
		

	public void ClickGetButton(){
		// success comes from the last SetUpData call, so a claim on a row that is not ready is
		// ignored.
		if (!success) {
			return;
		}
		Singleton<SoundManager>.Instance.PlaySoundUI (GAMESTATE.SOUND_CLICK_GETCOINDAILY);
		Instantiate (effectTake, btnGet.transform.position,Quaternion.identity);
		btnGet.GetComponent<ImageChange> ().ChangeImageUI (0);
		btnGet.transform.DOKill (true);
		// The level is raised before the reload, so UpdateData moves the row to its next level.
		// Reaching 6 switches the row to SetUpFull.
		PlayerPrefs.SetInt (idData, PlayerPrefs.GetInt (idData,0)+1);
		int levelAchivement = PlayerPrefs.GetInt (idData,0);
		// VIP above 5 adds one crystal, so 20 becomes 21. The next SetUpData call overwrites this
		// field.
		if (ItemManager.vip > 5) {
			crystal = crystal + 1;
		}

		Singleton<GoldInapp>.Instance.UpdateCrystal (crystal,CollectCrystal.Achievement);
		UIRewardAll.instance.ShowCrystal (crystal,false);
		AchivementController.Instance.UpdateData ();
        UIQuest.instance.CheckNotiAchievement();
		Dictionary<string , object> fbParams = new Dictionary<string, object > ();
		fbParams["fb_description"] = title.text;
		// Exceptions from analytics are only logged. The reward has already been granted by this
		// point.
		try {
			SingletonGame<FBManager>.Instance.PutEventFB ("fb_mobile_achievement_unlocked", 1, fbParams);
			Singleton<AnalysticManager>.Instance.Achievement (idData, PlayerPrefs.GetInt(idData));
		}catch (System.Exception e){
			Debug.Log (e);
		}
	}

	public string GetId(){
		return idData;
	}

	public string GetTitle(){
		return title.text;
	}
    public void SetUpFull(string title,int max){
        txtCrystal.text = string.Empty;
		this.title.text = Localization.LocalizationManager.Instance.GetLocalizedValue(title, max);
		percent.fillAmount = 1;
		txtCurrent.text = max.ToString ("n0");
		txtMax.text = "/ " + max.ToString ("n0");
		imgDone.SetActive (true);
		btnGet.gameObject.SetActive (false);
		// Expects at least six stars, three dialog images and a sixth background sprite.
		for (int i = 0; i < 6; i++) {
			listStar [i].SetActive (true);
		}
		for (int i = 0; i < 3; i++) {
            imgDialog[i].sprite = AchivementController.Instance.sprBgDialog[5];
        }
	}

	public void SetUpData(int indexAchieve, string id, int crystal, string title, int percentFinish,int max, int coutStar, bool success){
		if (index == indexAchieve) {

			this.crystal = crystal;

            txtCrystal.text = crystal + "";
            this.title.text = Localization.LocalizationManager.Instance.GetLocalizedValue (title,"<Color=Yellow>"+max+ "</Color>");
            idData = id;

            // Negative progress, as used by boss goals, is shown as 0.
            if (percentFinish < 0)
            {
                percentFinish = 0;
            }
            // For example, 30 of 120 fills the bar to 0.25.
            percent.fillAmount = percentFinish * 1f / (max * 1f);

			// Rows 1 to 3 show their progress as 0/1 rather than as numbers.
			if(index>=1 && index <= 3){
				txtCurrent.text = "0";
				txtMax.text = "/ " + 1;
			}  else {
				txtMax.text = "/ " + max.ToString ("n0");
				txtCurrent.text = percentFinish.ToString ("n0");
			}
           
            // coutStar is the current level. It lights that many stars and picks the background
            // sprite for that level.
            for (int i = 0; i < coutStar; i++)
            {
                listStar[i].SetActive(true);
            }


            for (int i = 0; i<3;i++)
            {
                imgDialog[i].sprite = AchivementController.Instance.sprBgDialog[coutStar];
            }
			this.success = success;
			if (success) {
				Debug.Log ("index:"+ index);
				btnGet.GetComponent<ImageChange> ().ChangeImageUI (1);
				// The button pulses for up to 1000 yoyo loops. ClickGetButton stops the pulse with
				// DOKill.
				btnGet.transform.DOScale (1.2f, 0.7f).SetLoops (1000, LoopType.Yoyo);
				percent.fillAmount = 1;
				if(index>=1 && index <= 3){
					txtCurrent.text = "1";
					txtMax.text = "/ " + 1;
				} else 
					txtCurrent.text = max.ToString ("n0");

			} else {
				// A row that is not ready gets a disabled button with the disabled sprite.
				btnGet.interactable = false;
				btnGet.GetComponent<Image> ().sprite = sprDisable;
			}
		}
	}


}
