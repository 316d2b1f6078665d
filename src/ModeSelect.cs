/*
 * Handles menu buttons by the pressed object's name: survival, locked until HighLevel reaches 8,
 * journey, and go, which starts the chosen mode's play scene.
 */
using UnityEngine;

public class ModeSelect : MonoBehaviour {
	public  void pressed(GameObject obj)
	{
		if (obj.name == "survival")
		{
			if (PlayerPrefs.GetInt("HighLevel") >= 8)
			{
				PlayerPrefs.SetString("Mode","survival");
				AutoFade.LoadLevel("Level_Select", 0.5f,0.5f, Color.black);
			}
			else
			{
			 	new MobileNativeMessage("Locked", "To play \"Survival Mode\" you have to finish \"Journey Mode\" first.");
      			
			}
		}
		else if (obj.name == "journey")
		{
			PlayerPrefs.SetString("Mode","journey");
			AutoFade.LoadLevel("Level_Select", 0.5f,0.5f, Color.black);
		}
		else if (obj.name == "go")
		{  
 		 
			// Strips the "gun_" prefix, so "gun_3" gives 3; a gun number below the highest level
			// reached asks for confirmation before playing.
			if(int.Parse(PlayerPrefs.GetString("currentGun").Replace("gun_",string.Empty)) < PlayerPrefs.GetInt("HighLevel")){
				
			print("you are using down gun");
			MobileNativeDialog dialog = new MobileNativeDialog("Upgrade Gun", "Your gun is obsolete & slow firing. Your enemy is more clever now. Are you sure, you want to play with this gun.");
			dialog.OnComplete += OnDialogClose;
			}
			else{
			 if (PlayerPrefs.GetString("Mode") == "journey")
			{
				AutoFade.LoadLevel("GamePlay", 0.5f,0.5f, Color.black);

			}
			else
			{

				AutoFade.LoadLevel("SurvivalPlay", 0.5f,0.5f, Color.black);
			}
			}
		}

	}
	/// <summary>
	/// On YES, loads the same play scene that "go" would have loaded without the warning; NO leaves
	/// the menu open.
	/// </summary>
	public void OnDialogClose(MNDialogResult result)
	{
		//parsing result 
		switch(result) {
			case MNDialogResult.YES:
				if (PlayerPrefs.GetString("Mode") == "journey")
			{
				AutoFade.LoadLevel("GamePlay", 0.5f,0.5f, Color.black);

			}
			else
			{

				AutoFade.LoadLevel("SurvivalPlay", 0.5f,0.5f, Color.black);
			}
				break;
			case MNDialogResult.NO:
				break;
		}
	}
}
