/*
 * Offers a cargo choice panel while this object is inside a trigger named LOAD_CARGO, and applies
 * the choice on every client through a buffered Photon RPC. Each button sends _Cargo with an
 * index: 0 to 3 show exactly one of the four cargo objects and hide the rest, and 4 hides all
 * four. For cargos 2 to 4, when the matching trailer flag is set, the shown cargo is moved to _Pos
 * and _Rot and its ConfigurableJoint axis is set to X.
 */
using UnityEngine;
using UnityEngine.UI;

public class gruz : Photon.MonoBehaviour {

    public gruz LinkedCargo;

    [Header("груз")]
    public GameObject Cargo1;
    public GameObject Cargo2;
    public GameObject Cargo3;
    public GameObject Cargo4;
    public ConfigurableJoint _Joint;

    [Header("прицеп или нет???")]
    public bool IsTrailer2Attached;
    public bool IsTrailer3Attached;
    public bool IsTrailer4Attached;

    public int id;

    [Header("Панель")]
    public GameObject _Cargo_Panel;
    public Vector3 _Rot = new Vector3(0, 0, 0);
    public Vector3 _Pos = new Vector3(0, 0, 0);

    // Use this for initialization
    void Start ()
    {
        
	}

    private void OnTriggerEnter(Collider Other) // Увидиш груз
    {
        if (Other.gameObject.name == "LOAD_CARGO")
        {
            _Cargo_Panel.SetActive(true);            
        }
    }

    private void OnTriggerExit(Collider Other)
    {
        if(Other.gameObject.name == "LOAD_CARGO")
        {
            _Cargo_Panel.SetActive(false);
        }
    }

    public void _Cargo1_button() // кнопки
    {
        // The argument id = 0 stores 0 in the id field and passes that value. AllBuffered keeps
        // the call on the server, so players who join later replay every earlier choice in order
        // and end on the latest one.
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 0);
    }

    public void _Cargo2_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 1);
    }

    public void _Cargo3_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 2);
    }

    public void _Cargo4_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 3);
    }

    public void _Cargo_Off_button()
    {
        photonView.RPC("_Cargo", PhotonTargets.AllBuffered, id = 4);
    }




    [PunRPC]
    void _Cargo(int id)
    {        
        if(id == 0) // 1
        {
            // The chosen cargo's Rigidbody is set kinematic before the objects are switched and
            // made non-kinematic again before the call ends.
            Cargo1.GetComponent<Rigidbody>().isKinematic = true;
            Cargo1.SetActive(true);Cargo2.SetActive(false); Cargo3.SetActive(false); Cargo4.SetActive(false);
            Cargo1.GetComponent<Rigidbody>().isKinematic = false;
            
        }

        if (id == 1) // 2
        {
            Cargo2.GetComponent<Rigidbody>().isKinematic = true;
            
            Cargo1.SetActive(false);
            Cargo2.SetActive(true); Cargo3.SetActive(false); Cargo4.SetActive(false);

            Cargo2.GetComponent<Rigidbody>().isKinematic = false;



            // Placement and the joint axis change only when the trailer flag is set; otherwise the
            // cargo keeps the local position it already had.
            if (IsTrailer2Attached == true)
            {                
                Cargo2.transform.localPosition = _Pos;
                Cargo2.transform.localRotation = Quaternion.Euler(_Rot);

                _Joint = Cargo2.GetComponent<ConfigurableJoint>();
                _Joint.axis = new Vector3(1, 0, 0);
            }
        }

        if (id == 2) // 3
        {
            Cargo3.GetComponent<Rigidbody>().isKinematic = true;
            
            Cargo1.SetActive(false);Cargo2.SetActive(false);
            Cargo3.SetActive(true); Cargo4.SetActive(false);

            Cargo3.GetComponent<Rigidbody>().isKinematic = false;

            if (IsTrailer3Attached == true)
            {
                Cargo3.transform.localPosition = _Pos;
                Cargo3.transform.localRotation = Quaternion.Euler(_Rot);

                _Joint = Cargo3.GetComponent<ConfigurableJoint>();
                _Joint.axis = new Vector3(1, 0, 0);
            }
        }

        if (id == 3) // 4
        {
            Cargo4.GetComponent<Rigidbody>().isKinematic = true;
            
            Cargo1.SetActive(false); Cargo2.SetActive(false); Cargo3.SetActive(false);
            Cargo4.SetActive(true);

            Cargo4.GetComponent<Rigidbody>().isKinematic = false;

            if (IsTrailer4Attached == true)
            {
                Cargo4.transform.localPosition = _Pos;
                Cargo4.transform.localRotation = Quaternion.Euler(_Rot);

                _Joint = Cargo4.GetComponent<ConfigurableJoint>();
                _Joint.axis = new Vector3(1, 0, 0);
            }
        }

        // Index 4 only hides the cargo and leaves kinematic state and the joint as they were; any
        // index above 4 changes nothing.
        if (id == 4) // false
        {
            Cargo1.SetActive(false);Cargo2.SetActive(false);
            Cargo3.SetActive(false);Cargo4.SetActive(false);
        }
    }

}
