/*
 * Saves a chosen color index for the selected vehicle and previews it right away.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ColorPicker1 : MonoBehaviour {

    public Color[] Colors;


    public void SetColor(int ID)
    {
        PlayerPrefs.SetInt("TruckColor" + PlayerPrefs.GetInt("SelectedVehicle").ToString(), ID);
        // Tints whatever material the ColorLoaders under the Wheels-tagged object holds in mat.
        GameObject.FindGameObjectWithTag("Wheels").GetComponentInChildren<ColorLoaders>().mat.color = Colors[ID];


    }



}
