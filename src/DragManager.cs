/*
 * Seats up to two objects tagged Player in this trigger volume as Player1 and Player2, shows their
 * nicknames and hands them to the DragFinish trigger. While both seats are filled, Update runs a
 * countdown from 10 that swaps five digit objects and toggles PreStart and Trig. Any further
 * Player who enters is sent back with Reset_Position. When a seated player leaves, Reload arms a
 * 10-second timer, and Res then sends the remaining player back and frees its seat.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragManager : MonoBehaviour
{
    public GameObject Player1;
    public GameObject Player2;
    public GameObject ExtraPlayer;
    public Text Nick1Label;
    public Text Nick2Label;

    public GameObject Win1;
    public GameObject Win2;

    public DragFinish _drag_finish_trigger;

    public GameObject PreStart;
    public GameObject Trig;
    public GameObject Trig1;
    public GameObject finish;

    public bool timer;

    public float time = 10f;
    public GameObject CountdownDigit1;
    public GameObject CountdownDigit2;
    public GameObject CountdownDigit3;
    public GameObject CountdownDigit4;
    public GameObject CountdownDigit5;


    public bool Reload;
    public float reload_time = 10f;



    private void Start()
    {
    }

    /// <summary>
    /// Player1 is checked first, so a newcomer fills Player1 whenever it is empty, even if Player2
    /// is still held.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (Player1 == null || Player2 == null)
            {
                if (Player1 == null)
                {
                    Player1 = other.gameObject;
                    Nick1Label.text = Player1.GetComponent<PlayerInfo>().nickname.text;
                    _drag_finish_trigger._P1 = Player1;
                }
                else
                {
                    Player2 = other.gameObject;
                    Nick2Label.text = Player2.GetComponent<PlayerInfo>().nickname.text;
                    _drag_finish_trigger._P2 = Player2;
                    // Filling the second seat turns on finish and cancels any pending Reload from
                    // an earlier exit, so Res will not send the pair back.
                    finish.SetActive(true);
                    reload_time = 10f;
                    Reload = false;
                }
            }
            else if (other.gameObject.tag == "Player" & Player1 & Player2 != null)
            {
                ExtraPlayer = other.gameObject;
                ExtraPlayer.GetComponent<PlayerInfo>().Reset_Position();
                ExtraPlayer = null;
                Debug.Log("P3 Reset");
            }
        }
    }
    /// <summary>
    /// Each seat is checked on its own. Leaving empties that seat, hides its win marker, stops the
    /// timer and arms Reload, so the other player is sent back after 10 seconds unless the seat is
    /// filled again.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
            if (other.gameObject.tag == "Player" && other.gameObject == Player1)
            {
                Player1 = null;
                Nick1Label.text = string.Empty;
                _drag_finish_trigger._P1 = null;
                Win1.SetActive(false);
                timer = false;
                reload_time = 10f;
                Reload = true;
        }

            if (other.gameObject.tag == "Player" && other.gameObject == Player2)
            {
                Player2 = null;
                Nick2Label.text = string.Empty;
                _drag_finish_trigger._P2 = null;
                Win2.SetActive(false);
                timer = false;
                reload_time = 10f;
                Reload = true;
        }
    }

    private void Update()
    {
        if (Player1 != null && Player2 != null)
        {
            // timer is set on every frame that both seats are filled, so after the reset at -3 the
            // countdown starts again from 10 on the next frame.
            timer = true;
            if (timer) //ЕСЛИ ИГРОКИ ЕСТЬ И АКТИВЕН ТАЙМЕР
            {
                // The threshold checks below all run in order each frame and later ones override
                // earlier ones, so the last threshold passed decides the digit shown. For example,
                // at time 3 digit1 goes on then off, digit2 goes on then off, and digit3 is left
                // on.
                time -= Time.deltaTime; //ТАЙМЕР

                // ТАЙМЕР ВЕРКХНЯЯ ПАНЕЛЬ
                if (time <= 9f)
                {
                    CountdownDigit1.SetActive(true);
                }

                if (time <= 7f)
                {
                    CountdownDigit1.SetActive(false);
                    CountdownDigit2.SetActive(true);
                }

                if (time <= 4f)
                {
                    CountdownDigit2.SetActive(false);
                    CountdownDigit3.SetActive(true);
                    PreStart.SetActive(true);
                }

                if (time <= 2f)
                {
                    CountdownDigit3.SetActive(false);
                    CountdownDigit4.SetActive(true);
                }

                if (time <= 0f)
                {
                    CountdownDigit4.SetActive(false);
                    CountdownDigit5.SetActive(true);
                    Trig.SetActive(false);
                }

                if (time <= -1f)
                {
                    CountdownDigit5.SetActive(false);
                    CountdownDigit1.SetActive(true);
                    // From -1 down to -3, both seated players are handed to the DragFinish again
                    // on every frame.
                    _drag_finish_trigger._P1 = Player1;
                    _drag_finish_trigger._P2 = Player2;
                }

                if (time <= -3f)
                {
                    time = 10f;
                    timer = false;
                }
            }
        }

        // An empty seat holds time at 10 every frame, resets the display to digit1 alone and shows
        // Trig. A player leaving mid-count therefore restarts the countdown from the top.
        if (Player1 == null || Player2 == null)
        {
            time = 10f;

            CountdownDigit1.SetActive(true);
            CountdownDigit2.SetActive(false);
            CountdownDigit3.SetActive(false);
            CountdownDigit4.SetActive(false);
            CountdownDigit5.SetActive(false);
            Trig.SetActive(true);
        }

        // Once both seats are empty, the pending Reload is dropped and the markers and labels are
        // cleared. Because this runs before the Reload check, Update never reaches Res with both
        // seats empty.
        if (Player1 == null && Player2 == null)
        {
            PreStart.SetActive(false);
            Reload = false;
            Win1.SetActive(false);
            Win2.SetActive(false);
            Nick1Label.text = string.Empty;
            Nick2Label.text = string.Empty;
            Player1 = null;
            Player2 = null;
        }

        if(Reload)
        {
            // reload_time counts down only while Reload is set, and at 0 Res resets whichever
            // player is still seated.
            reload_time -= Time.deltaTime;
            if(reload_time<= 0)
            {
                Res();
                Reload = false;
                reload_time = 10f;
                Debug.Log("luser");
            }
        }
    }
    /// <summary>
    /// Player1 is checked first. With both seats filled, neither branch runs and nothing changes.
    /// </summary>
    public void Res()
    {
        if (Player1 == null)
        {
            Player2.GetComponent<PlayerInfo>().Reset_Position();
            Debug.Log("protection from morons");
            Reload = false;
            reload_time = 10f;
            Player2 = null;
            PreStart.SetActive(false);
        }

        else if (Player2 == null)
        {
            Player1.GetComponent<PlayerInfo>().Reset_Position();
            Debug.Log("protection from morons");
            Reload = false;
            reload_time = 10f;
            Player1 = null;
            PreStart.SetActive(false);
        }
    }
}
