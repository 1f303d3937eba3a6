// Stand-in for BasicSlenderTeleport (a third-party teleporting-enemy script): while enabled, every
// 3 seconds it moves its object to 2 units behind the object tagged "Player".
using UnityEngine;

public class BasicSlenderTeleport : MonoBehaviour
{
    const float Interval = 3f, Behind = 2f;
    float waited;

    void OnEnable() { waited = 0f; }

    void Update()
    {
        waited += Time.deltaTime;
        if (waited + 1e-4f < Interval) return;
        waited = 0f;
        GameObject player = GameObject.FindWithTag("Player");
        if (player == null) return;
        transform.position = player.transform.position - player.transform.forward * Behind;
    }
}
