/*
 * Seats two objects tagged Player in this trigger volume, marks each seat with a ready flag, shows
 * nicknames and hands both to the DragFinish trigger, then counts down from 10 while both seats
 * are filled. At 0 it sets Go, which makes exits from the volume ignored so the seats stay held
 * through the race, and at -3 it turns on finish. The public Reset empties both seats and clears
 * Go. Any other Player entering while both ready flags are set is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
public class DragTrigger : Photon.MonoBehaviour {

    public GameObject Player1;
    public GameObject Player2;
    public GameObject ExtraPlayer;
    public Text Nick1Label;
    public Text Nick2Label;

    public GameObject Win1;
    public GameObject Win2;

    public bool p_1redy;
    public bool p_2redy;

    public DragFinish _drag_finish_trigger;

    public GameObject PreStart;
    public GameObject Trig;
    public GameObject Trig1;
    public GameObject finish;

    public bool Go;
    public bool timer;

    public float time = 10f;
    public GameObject CountdownDigit1;
    public GameObject CountdownDigit2;
    public GameObject CountdownDigit3;
    public GameObject CountdownDigit4;
    public GameObject CountdownDigit5;

    private void Start()
    {
    }

    /// <summary>
    /// The seat choice follows Player1 alone: the newcomer takes seat 1 when it is empty and seat 2
    /// otherwise.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            if (p_1redy == false || p_2redy == false)
            {
                if (Player1 == null)
                {
                    p_1redy = true;
                    Player1 = other.gameObject;
                    Nick1Label.text = Player1.GetComponent<PlayerInfo>().nickname.text;
                    _drag_finish_trigger._P1 = Player1;
                }
                else
                {
                    p_2redy = true;
                    Player2 = other.gameObject;
                    Nick2Label.text = Player2.GetComponent<PlayerInfo>().nickname.text;
                    _drag_finish_trigger._P2 = Player2;
                }
            }
            else if (other.gameObject.tag == "Player" && other.gameObject != Player1 && other.gameObject != Player2) // Под защиту команды тупиков
            {
                ExtraPlayer = other.gameObject;
                ExtraPlayer.SetActive(false);
                Debug.Log("P3 Destroy");
            }
        }
    }

    /// <summary>
    /// While Go is set, exits are ignored, so leaving the volume during the race keeps the seat
    /// held; only Reset empties the seats then.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (Go == false)
        {
            if (other.gameObject.tag == "Player" && other.gameObject == Player1)
            {
                Player1 = null;
                p_1redy = false;
                Nick1Label.text = string.Empty;
                _drag_finish_trigger._P1 = null;
                Win1.SetActive(false);
                timer = false;
            }

            if (other.gameObject.tag == "Player" && other.gameObject == Player2)
            {
                Player2 = null;
                p_2redy = false;
                Nick2Label.text = string.Empty;
                _drag_finish_trigger._P2 = null;
                Win2.SetActive(false);
                timer = false;
            }
        }

    }

    /// <summary>
    /// Empties both seats, ready flags, labels, win markers and DragFinish links, and clears Go and
    /// PreStart. The countdown display and time are then restored by the empty-seat branch in
    /// Update.
    /// </summary>
    public void Reset()
    {
        Go = false;
        PreStart.SetActive(false);

        Player1 = null;
        p_1redy = false;
        Nick1Label.text = string.Empty;
        _drag_finish_trigger._P1 = null;
        Win1.SetActive(false);

        Player2 = null;
        p_2redy = false;
        Nick2Label.text = string.Empty;
        _drag_finish_trigger._P2 = null;
        Win2.SetActive(false);
    }

    private void Update()
    {
        if (Player1 != null && Player2 != null)
        {
            // The countdown starts while both slots are held and no race is under way; Go stays
            // true after -3, so it stays stopped until Reset.
            if (Go == false) timer = true;
            if (timer) //ЕСЛИ ИГРОКИ ЕСТЬ И АКТИВЕН ТАЙМЕР
            {
                // The checks below run in order every frame and later ones override earlier ones.
                // For example, at time 1.5 digits 1 to 3 are switched on and off in turn, leaving
                // digit4 on.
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
                }

                if (time <= 2f)
                {
                    CountdownDigit3.SetActive(false);
                    CountdownDigit4.SetActive(true);
                }

                if (time <= 0f)
                {
                    // From 0 down, Go is set, Trig is hidden and PreStart is shown. Go outlives
                    // the reset at -3, so the countdown does not restart while both seats stay
                    // filled.
                    Go = true;
                    CountdownDigit4.SetActive(false);
                    CountdownDigit5.SetActive(true);
                    Trig.SetActive(false);
                    PreStart.SetActive(true);
                }

                if (time <= -1f)
                {
                    CountdownDigit5.SetActive(false);
                    CountdownDigit1.SetActive(true);
                    _drag_finish_trigger._P1 = Player1;
                    _drag_finish_trigger._P2 = Player2;
                }

                if (time <= -3f)
                {
                    // At -3 finish is turned on, Trig is shown again, and time returns to 10 with
                    // the timer stopped.
                    finish.SetActive(true);

                    Trig.SetActive(true);
                    time = 10f;
                    timer = false;
                }
            }

        }

        // An empty seat clears Go and holds the display at digit1 with time 10, so the countdown
        // restarts from the top once both seats fill again.
        if (Player1 == null || Player2 == null)
        {
            time = 10f;

            Go = false;

            CountdownDigit1.SetActive(true);
            CountdownDigit2.SetActive(false);
            CountdownDigit3.SetActive(false);
            CountdownDigit4.SetActive(false);
            CountdownDigit5.SetActive(false);
            Trig.SetActive(true);
        }

        if (Player1 == null && Player2 == null)
        {
            PreStart.SetActive(false);
        }
    }
}
