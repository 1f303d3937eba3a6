using UnityEngine;

namespace Soomla {
	/// <summary>
	/// The credits the player holds; levelunlock shows them and saves them as "SaveBalance".
	/// </summary>
	public class ADManager : MonoBehaviour {

		public static int credits;
	}
}
