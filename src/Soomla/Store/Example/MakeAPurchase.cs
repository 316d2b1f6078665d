using UnityEngine;
using System;

namespace Soomla.Store.Example {
	public class MakeAPurchase : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
            if (PlayerPrefsX.GetBool("double_fight_removead"))
            {
                Destroy(gameObject);
            }
        
        }
		/// <summary>
		/// This function handles all input messages from the mouse.
		/// </summary>
		void OnMouseDown() {
            try{
			StoreInventory.BuyItem(gameObject.name);
            }catch (Exception error){
                new MobileNativeMessage("Error In-App-Purchase", error.Message, "Ok");
            }
		}
	}
}
