using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On each player's car: shows the owner's player name on every copy, and sends the car back to its
/// spawn point.
/// </summary>
public class PlayerInfo : Photon.MonoBehaviour
{
    public Text nickname;
    public Transform SpawnPoint;

    private void Start()
    {
        if (photonView.isMine)
        {
            photonView.RPC("SetNickname", PhotonTargets.AllBuffered, PhotonNetwork.playerName);
        }
    }

    [PunRPC]
    void SetNickname(string name)
    {
        nickname.text = name;
    }

    public void Reset_Position() // телепорт на спавн
    {
        transform.position = SpawnPoint.position;
        transform.rotation = SpawnPoint.rotation;
    }
}
