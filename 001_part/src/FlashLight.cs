/*
 * Runs a rechargeable flashlight. The Flash button toggles linkedLight and Drop_Flash throws out a
 * copy of flashModel; both work only after Igotflash has set abble. Power drains while the light
 * is on and recharges while it is off, dims the light's color in step, and makes it flicker below
 * a quarter.
 */
using UnityEngine;

public class FlashLight : MonoBehaviour {
    public GameObject dropPosition;
    public Rigidbody flashModel;
    public AudioClip dropSound;

    public Light linkedLight;
    public AudioClip switchon;
    public AudioClip switchoff;

    public bool abble;
    public bool is_on;

    public float maxPower = 100;
    private float currentPower;
    public float speed = 5.0f;
    private float alpha;

    // Torch vars
    float duration = 0.2f;
    float baseIntensity;
        
    void Start () {
        currentPower = maxPower;
        baseIntensity = linkedLight.GetComponent<Light>().intensity;
    }

    void Update () {
        if (Input.GetButtonUp("Flash") && abble == true) {
            if(is_on){
                flash_off();
                is_on = false;
            } else {
                flash_on();
                is_on = true;
                // Restores any intensity that the low-power flicker has changed.
                linkedLight.GetComponent<Light>().intensity = baseIntensity;
            }
        }
        if (Input.GetButtonUp("Drop_Flash") && abble == true) {
            DropFlash();
        }

        // Implement torch flicker on low power
        if (currentPower < maxPower / 4 && linkedLight.enabled)
        {
            // The phase completes one cycle per duration, 0.2 s; intensity then swings base ±0.5
            // plus a random 0.1 to 1.0 boost.
            float phase = Time.time / duration * 2 * Mathf.PI;

            float cos = Mathf.Cos(phase) * 0.5f + baseIntensity;
            linkedLight.GetComponent<Light>().intensity = cos + Random.Range(0.1f, 1.0f);
        }

        // The color lags one frame because alpha is set after it; at power 50 of 100, each channel
        // is 0.5.
        linkedLight.GetComponent<Light>().color = new Color (alpha / maxPower, alpha / maxPower, alpha / maxPower, alpha / maxPower);
        alpha = currentPower;

        if(is_on == true) {

            if (currentPower > 0) {
                currentPower -= Time.deltaTime * speed;
            } if (currentPower <= 0) {
                flash_off();
                is_on = false;
            }
        }if(is_on == false && currentPower < maxPower) {
            // Recharge runs at half the drain rate: with speed 5 and maxPower 100, draining takes
            // 20 s and refilling takes 40 s.
            currentPower += Time.deltaTime * speed / 2;
        }
    }

    public void flash_on() {
        GetComponent<AudioSource>().PlayOneShot(switchon);
        linkedLight.enabled = true;
    }

    public void flash_off() {
        GetComponent<AudioSource>().PlayOneShot(switchoff);
        linkedLight.enabled = false;
    }

    public void Igotflash() {
        abble = true;
    }

    public void DropFlash() {
        GetComponent<AudioSource>().PlayOneShot(dropSound);
        flash_off();
        is_on = false;
        abble = false;
        Rigidbody dropFlash = (Rigidbody) Instantiate(flashModel, dropPosition.transform.position, dropPosition.transform.rotation);
        dropFlash.velocity = transform.TransformDirection(new Vector3(0,0,8) );
    }
}
