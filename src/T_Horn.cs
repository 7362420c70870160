/*
 * Shows the horn model saved for carID and hides the others.
 */
using UnityEngine;

public class T_Horn : MonoBehaviour
{
    public int carID;
    public GameObject[] Horns;

    void Start()
    {

        // A missing key gives 0, so the first horn is shown by default.
        SetHorn(PlayerPrefs.GetInt(carID.ToString() + "HornID"), true);


    }

    public void SetHorn(int id, bool state)
    {
        for (int i = 0; i < Horns.Length; i++)
        {
            Horns[i].SetActive(false);
        }
        if (Horns[id])
        {
            Horns[id].SetActive(state);
        }
    }
}
