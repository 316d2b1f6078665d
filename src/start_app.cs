/*
 * On start, shows a StartApp banner at the bottom unless double_fight_removead is saved as true.
 */
using UnityEngine;

using StartApp;

public class start_app : MonoBehaviour {


	// Use this for initialization
	void Start () {
		if ( !PlayerPrefsX.GetBool("double_fight_removead" )) {
			StartAppWrapper.init ();
			StartAppWrapper.addBanner ( StartAppWrapper. BannerType. AUTOMATIC, StartAppWrapper. BannerPosition. BOTTOM );
		}
	}



}
