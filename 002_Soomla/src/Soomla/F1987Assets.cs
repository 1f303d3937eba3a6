using Soomla.Store;

namespace Soomla {
	/// <summary>
	/// The store's goods: the Golden Freddy character and the multiplayer mode, each bought once.
	/// </summary>
	public class F1987Assets {

		public const string GOLDEN_FREDDY_ITEM_ID = "golden_freddy";
		public const string MULTIPLAYER_MODE_ITEM_ID = "multiplayer_mode";

		public static VirtualGood GOLDEN_FREDDY = new LifetimeVG("Golden Freddy", "Play as Golden Freddy online", GOLDEN_FREDDY_ITEM_ID);
		public static VirtualGood MULTIPLAYER_MODE = new LifetimeVG("Multiplayer", "Unlocks the online mode", MULTIPLAYER_MODE_ITEM_ID);
	}
}
