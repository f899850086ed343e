/*
 * Sets every wing image to the equipped super wing, using its number minus one as the index (wing
 * 3 uses index 2). Both frost effects turn on only for wing 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperWingController : MonoBehaviour
{
	public ImageChange[] imgWings;

	public GameObject FxFrostLeft;
	public GameObject FxFrostRight;

    // Start is called before the first frame update
    void Start()
    {
		for(int i = 0; i < imgWings.Length; i++)
		{
			imgWings[i].ChangeImage(ItemManager.Instance.GetSuperWingUsing() - 1);
		}

		if(ItemManager.Instance.GetSuperWingUsing() == 3)
		{
			FxFrostLeft.SetActive(true);
			FxFrostRight.SetActive(true);
		}
    }
}
