/*
 * Keeps a single instance of this component alive across scene loads. Its handlers are attached to
 * store initialization and purchase events, and then the store is initialized with the
 * MuffinRushAssets catalog. Each purchased item's id is recorded through Constant.saveIAP, and the
 * app quits when the Android back key is released.
 */
using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.Example
{
    public class iapManager : MonoBehaviour
    {
        private static iapManager instance = null;


        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                // Later copies destroy only this component, so the duplicate's game object stays
                // in the scene while the first instance keeps handling events.
                Destroy(this);
            }
        }


        // Use this for initialization
        void Start()
        {
            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
            StoreEvents.OnMarketPurchase += onMarketPurchase;
            // Handlers are attached first so they are in place when Initialize raises its events.
            SoomlaStore.Initialize(new MuffinRushAssets());
        }


        public void onSoomlaStoreInitialized()
        {

        }

        public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
        {
            Debug.Log("============ " + pvi.ItemId);
            // Only the item id is stored; the payload and extra data are not used.
            Constant.saveIAP(pvi.ItemId);
        }

        // Update is called once per frame
        void Update()
        {
            // Escape maps to the Android back button; on other platforms this check does nothing.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    Application.Quit();

                }

            }
        }
    }
}
