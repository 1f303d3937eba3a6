using UnityEngine;

public class TBAI : MonoBehaviour {
public GameObject tb;

        public void TurnOnBonnieAI()
    {
    // Calls the TurnOn method on the target object and its components by name.
    tb.SendMessage("TurnOn");
    
    }
}
