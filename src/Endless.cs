/*
 * Fills one leaderboard row from GAMESTATE.ENDLESS using the inspector-set rank: name, highest
 * wave, avatar by user id, time and country flag.
 */
using UnityEngine;
using UnityEngine.UI;


public class Endless : MonoBehaviour {

	public UserEndless thisUser;
	public int rank;
	public Text time, highWave,name;
	public Image avatar,Flag;




	void Start () {


		
		// rank is 1-based, so rank 1 reads element 0, and it must not exceed the list length.
		thisUser=GAMESTATE.ENDLESS[rank -1];
		name.text=thisUser.name;
		highWave.text=thisUser.hightWave.ToString();

		Singleton<FBAvatarDownloader>.Instance.DownloadAvatar(avatar, thisUser.id);
		time.text = ReturnTime(thisUser.Second);
		Flag.sprite = TSingleton<FlagManager>.Instance.GetCountryFlag(thisUser.idCountry);
	}

	 public string ReturnTime(int second)
     {
         // Adds the seconds to now and subtracts now, giving their TimeSpan. Hours drops whole
         // days, so 3725 s shows "1:02:05".
         System.TimeSpan timeRemain = Singleton<TimeFromToGoogle>.Instance.Now().AddSeconds(second) - Singleton<TimeFromToGoogle>.Instance.Now();
         string timeRemainString = string.Format("{0}:{1:D2}:{2:D2}", timeRemain.Hours, timeRemain.Minutes, timeRemain.Seconds);
         return timeRemainString;
        }



}
