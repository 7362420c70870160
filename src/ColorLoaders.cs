/*
 * Picks the car's material once at startup from the saved color index and assigns it to the car's
 * MeshRenderer.
 */
using UnityEngine;

public class ColorLoaders : MonoBehaviour {

    public Material[] Colors;
    public Material mat;
    public GameObject _car;
    public string CarID;
    // Use this for initialization
    void Start()
    {
        mat = _car.GetComponent<MeshRenderer>().material;
        // Only indexes 0 to 6 have a case; any other value leaves mat as the renderer's own
        // material, so the final assignment keeps it.
        switch(PlayerPrefs.GetInt("TruckColor" + CarID))
        {
            case 0:
                mat = Colors[0];
                break;
            case 1:
                mat = Colors[1];
                break;
            case 2:
                mat = Colors[2];
                break;
            case 3:
                mat = Colors[3];
                break;
            case 4:
                mat = Colors[4];
                break;
            case 5:
                mat = Colors[5];
                break;
            case 6:
                mat = Colors[6];
                break;

        }
        _car.GetComponent<MeshRenderer>().material = mat;
    }

    
  
}
