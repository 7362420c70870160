// Stand-in for Photon PUN classic, and a plain stand-in of its game server: an RPC reaches the
// [PunRPC] method of that name on every copy of the view that lives in this process (the owner's
// copy and the other clients' copies the example makes), and a stream carries the serialized values.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }
}

public class PhotonView : Photon.MonoBehaviour
{
    public int viewID;
    public bool isMine;

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        foreach (GameObject copy in GameObject.live.Where(o => o.GetComponent<PhotonView>()?.viewID == viewID).ToList())
        {
            foreach (UnityEngine.MonoBehaviour script in copy.components.OfType<UnityEngine.MonoBehaviour>())
                Engine.Call(script, methodName, parameters, typeof(PunRPC));
        }
    }
}

public enum PhotonTargets { AllBuffered }

public class PunRPC : System.Attribute { }

public static class PhotonNetwork
{
    public static bool isMasterClient;
    public static string playerName = "";

    public static void Disconnect() => Debug.Log("PhotonNetwork: disconnected");
}

public class PhotonStream
{
    readonly Queue<object> data;

    public PhotonStream(bool write, object[] incomingData)
    {
        isWriting = write;
        data = new Queue<object>(incomingData ?? new object[0]);
    }

    public bool isWriting { get; }
    public bool isReading => !isWriting;

    public void Serialize(ref float value)
    {
        if (isWriting) data.Enqueue(value);
        else value = (float)data.Dequeue();
    }

    public object[] ToArray() => data.ToArray();
}

public struct PhotonMessageInfo { }
