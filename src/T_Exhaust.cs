/*
 * Shows the exhaust model saved for carID and hides the rest.
 */
using UnityEngine;

public class T_Exhaust : MonoBehaviour
{
    public int carID;
    public GameObject[] Exhausts;

    void Start() {

        SetExhaust(PlayerPrefs.GetInt(carID.ToString() + "ExhaustID"), true);
    }

    public void SetExhaust(int id, bool state)
    {
        // Every exhaust is hidden first, so at most one stays active; with state false all stay
        // hidden.
        for (int i = 0; i < Exhausts.Length; i++)
        {
            Exhausts[i].SetActive(false);
        }
        if (Exhausts[id])
        {
            Exhausts[id].SetActive(state);
        }
    }
}
