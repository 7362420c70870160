/*
 * The owning client broadcasts its saved horn index in Awake through a buffered RPC, and each
 * client then shows that horn and sets the car controller's maxHealth from the matching
 * HornMaxHealth field.
 */
using UnityEngine;

public class T_HornNetwork : Photon.MonoBehaviour
{
    public int carID;
    public RCC_CarControllerV3 Car;

    /// <summary>
    /// One value per horn index 0 to 6; SetHorn copies the matching one into Car.maxHealth.
    /// </summary>
    public int HornMaxHealth0;

    public int HornMaxHealth1;

    public int HornMaxHealth2;

    public int HornMaxHealth3;

    public int HornMaxHealth4;

    public int HornMaxHealth5;

    public int HornMaxHealth6;

    public GameObject[] Horns;

    void Awake()
    {
        if (photonView.isMine)
        {
            photonView.RPC("SetHorn", PhotonTargets.AllBuffered, PlayerPrefs.GetInt(carID.ToString() + "HornID"), true);

        }
    }

    [PunRPC]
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
        // Example: id 3 shows Horns[3] and sets Car.maxHealth to HornMaxHealth3; an id above 6
        // that exists in Horns switches the horn but leaves maxHealth unchanged.
        if(id == 0)
        {
            Car.maxHealth = HornMaxHealth0;
        }
        if (id == 1)
        {
            Car.maxHealth = HornMaxHealth1;
        }

        if (id == 2)
        {
            Car.maxHealth = HornMaxHealth2;
        }

        if (id == 3)
        {
            Car.maxHealth = HornMaxHealth3;
        }

        if (id == 4)
        {
            Car.maxHealth = HornMaxHealth4;
        }

        if (id == 5)
        {
            Car.maxHealth = HornMaxHealth5;
        }

        if (id == 6)
        {
            Car.maxHealth = HornMaxHealth6;
        }
    }

}
