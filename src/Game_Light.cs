/*
 * Runs a repeating day and night cycle on this Light, driven by the master client and mirrored to
 * the others through Photon. After joining a room, the master waits 2 seconds, then dims by 0.05
 * per second until reaching 0 and switches fog and ambient to night. It waits 5 seconds, brightens
 * at the same rate to 3, then waits 2 seconds and repeats; going from 3 to 0 takes 60 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Game_Light : Photon.MonoBehaviour {

    public Light light;
    public Color day;
    public Color night;
    public float intens = 1f;

    public Color Al_Day;
    public Color Al_Day_Night;
    public Color Al_night;

    public float Phase;
    public float speed;

    private bool night_bool;
    public AudioClip wolf_sound;

    private bool day_bool;
    public AudioClip cock_sound;

    // Use this for initialization
    void Start()
    {
        light = GetComponent<Light>();
    }

    private bool began_night;
    private bool began_day;

    /// <summary>
    /// Only the master starts the cycle. On other clients began_night and began_day stay false, so
    /// their intensity changes only through OnPhotonSerializeView.
    /// </summary>
    void OnJoinedRoom()
    {
        if (PhotonNetwork.isMasterClient)
        {
            StartCoroutine(_Day());
        }
    }

    IEnumerator _Day()
    {
        yield return new WaitForSeconds(2f);
        began_night = true;
    }

    IEnumerator _Night()
    {
        yield return new WaitForSeconds(5f);
        began_day = true;
    }

    void Update()
    {
        // The sounds fire on the crossing of zero, which non-master clients see through the synced
        // intensity, so every client arms them from the intensity it sees, once per crossing.
        if(night_bool == true && light.intensity < 0)
        {
            night_bool = false;
            GetComponent<AudioSource>().clip = wolf_sound;
            GetComponent<AudioSource>().Play();
        }

        if (day_bool == true && light.intensity > 0)
        {
            day_bool = false;
            GetComponent<AudioSource>().clip = cock_sound;
            GetComponent<AudioSource>().Play();
        }
        if (light.intensity > 0) night_bool = true;
        if (light.intensity <= 0) day_bool = true;

        if (PhotonNetwork.isMasterClient)
        {
            if (began_night)
            {
                Phase += speed;

                light.intensity -= Time.deltaTime * 0.05f;
                RenderSettings.ambientSkyColor = Al_Day_Night;

                if (light.intensity <= 0f)
                {
                    RenderSettings.fogColor = night;
                    RenderSettings.ambientSkyColor = Al_night;
                    StartCoroutine(_Night());
                    began_night = false;
                }

            }


            if (began_day)
            {
                light.intensity += Time.deltaTime * 0.05f;
                // Day fog and ambient are set only while brightening passes through 0.2 to 0.8,
                // and they then stay in place for the rest of the rise.
                if (light.intensity >= 0.2f && light.intensity <= 0.8f)
                {
                    RenderSettings.fogColor = day;
                    RenderSettings.ambientSkyColor = Al_Day;

                }

                if (light.intensity >= 3f)
                {
                    StartCoroutine(_Day());
                    began_day = false;
                }

            }
        }
    }

    /// <summary>
    /// Serialize writes the local intensity when this client sends and fills the local copy when it
    /// receives. That received value is then applied to the light.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

        float intensity = light.intensity;
        stream.Serialize(ref intensity);

        if (stream.isReading)
        {
            light.intensity = intensity;
            Debug.Log("?????");
        }

        Debug.Log("!!!!!");
    }
}
