using UnityEngine;

/// <summary>
/// Turns off _GO on every copy not owned by this client, so that object is seen only by its owner.
/// </summary>
public class ISMINE : Photon.MonoBehaviour
{
    public GameObject _GO;
    // Use this for initialization
    void Start () {
        if (photonView.isMine)
        {
        }
        else // Тебя нету
        { 
           _GO.SetActive(false);                  
        }

    }
}
