namespace Soomla.Store.Example {
	/// <summary>
	/// The store's assets: the item that removes the ad banner.
	/// </summary>
	public class MuffinRushAssets : IStoreAssets {

		public PurchasableVirtualItem[] GetGoods () {
			return new PurchasableVirtualItem[] { new PurchasableVirtualItem ("double_fight_removead") };
		}
	}
}
