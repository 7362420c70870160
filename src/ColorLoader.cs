/*
 * Applies a networked paint choice to one truck. The owning client reads the saved color index for
 * its CarID in Start and sends it through a buffered Photon RPC, so every client, including ones
 * that join later, runs SetColor with the same index. SetColor then paints four material slots of
 * one renderer with the entry of Colors at that index.
 */
using UnityEngine;

public class ColorLoader : Photon.MonoBehaviour {

    /// <summary>
    /// Palette indexed by color id; SetColor reads Colors[id] for ids 0 to 21, so the array needs
    /// at least id + 1 entries for any id that is sent.
    /// </summary>
    public Color[] Colors;
    /// <summary>
    /// Suffix of the PlayerPrefs key, so each car keeps its own saved color under "TruckColor" +
    /// CarID.
    /// </summary>
    public string CarID;
    /// <summary>
    /// Written only on the owning client in Start; SetColor uses its parameter of the same name,
    /// not this field.
    /// </summary>
    public int id;

    public Renderer Renderers; //Body(Renderer) changes here

    public int materialIndex;//use this too

    public int materialIndex1;//Battery

    public int materialIndex2;//HYD

    public int materialIndex3;//Chassis

    // Use this for initialization
    void Start () {

        // Only the owner sends, so the color is broadcast once per truck rather than once per
        // client.
        if (photonView.isMine) {

            // The assignment stores the saved value in the id field and passes it as the RPC
            // argument; a missing key gives 0, so an unsaved car gets Colors[0]. AllBuffered also
            // runs SetColor locally and replays it to late joiners.
            photonView.RPC("SetColor", PhotonTargets.AllBuffered, id = PlayerPrefs.GetInt("TruckColor" + CarID));
        }

    }
	
	 
	[PunRPC]
	public void SetColor (int id) {

	// All four indexes must be valid positions in the renderer's material list; if two are equal,
	// that material is painted twice with the same color.
	Material BodyMat = Renderers.materials[this.materialIndex] ;
Material BatMat = Renderers.materials[this.materialIndex1] ;
Material HydMat = Renderers.materials[this.materialIndex2] ;
Material ChasMat = Renderers.materials[this.materialIndex3] ;
				 // Each id from 0 to 21 has its own block copying Colors[id] to all four
				 // materials; for example id 7 paints body, battery, hydraulics and chassis with
				 // Colors[7]. An id outside 0 to 21 leaves every material unchanged.
				 if (id == 0) {
           //Black
			BodyMat.color = Colors [0];
			BatMat.color = Colors [0];
			HydMat.color = Colors [0];
			ChasMat.color = Colors [0];

			

		}
		if (id == 1) {
           //Blue
			BodyMat.color = Colors [1];
			BatMat.color = Colors [1];
			HydMat.color = Colors [1];
			ChasMat.color = Colors [1];
			

		}
		if (id == 2) {
          //Light Blue
			BodyMat.color = Colors [2];
			BatMat.color = Colors [2];
			HydMat.color = Colors [2];
			ChasMat.color = Colors [2];

		}
		if (id == 3) {
          //Dark Blue
			BodyMat.color = Colors [3];
			BatMat.color = Colors [3];
			HydMat.color = Colors [3];
			ChasMat.color = Colors [3];

	

		}
		if (id == 4) {
			BodyMat.color = Colors [4];
			BatMat.color = Colors [4];
			HydMat.color = Colors [4];
			ChasMat.color = Colors [4];

		}
		if (id == 5) {
           //Green
			BodyMat.color = Colors [5];
			BatMat.color = Colors [5];
			HydMat.color = Colors [5];
			ChasMat.color = Colors [5];

		}
		if (id == 6) {
           //Grey
			BodyMat.color = Colors [6];
			BatMat.color = Colors [6];
			HydMat.color = Colors [6];
			ChasMat.color = Colors [6];

		}
		if (id == 7) {
           //Red
			BodyMat.color = Colors [7];
			BatMat.color = Colors [7];
			HydMat.color = Colors [7];
			ChasMat.color = Colors [7];

		}
		if (id == 8) {
           //White
			BodyMat.color = Colors [8];
			BatMat.color = Colors [8];
			HydMat.color = Colors [8];
			ChasMat.color = Colors [8];

		}
		if (id == 9) {
          //Yellow
			BodyMat.color = Colors [9];
			BatMat.color = Colors [9];
			HydMat.color = Colors [9];
			ChasMat.color = Colors [9];

		}
        if (id == 10) {
          //Charcoal
			BodyMat.color = Colors [10];
			BatMat.color = Colors [10];
			HydMat.color = Colors [10];
			ChasMat.color = Colors [10];

		}
        if (id == 11) {
         //Carbon
			BodyMat.color = Colors [11];
			BatMat.color = Colors [11];
			HydMat.color = Colors [11];
			ChasMat.color = Colors [11];

		}
        if (id == 12) {
              //Ghost Black
			BodyMat.color = Colors [12];
			BatMat.color = Colors [12];
			HydMat.color = Colors [12];
			ChasMat.color = Colors [12];
			

		}
        if (id == 13) {
				  //Ghost White
			BodyMat.color = Colors [13];
			BatMat.color = Colors [13];
			HydMat.color = Colors [13];
			ChasMat.color = Colors [13];

		}
		 if (id == 14) {
				 //Barbie Pink
			BodyMat.color = Colors [14];
			BatMat.color = Colors [14];
			HydMat.color = Colors [14];
			ChasMat.color = Colors [14];

		}
		 if (id == 15) {
          //Swamp
			BodyMat.color = Colors [15];
			BatMat.color = Colors [15];
			HydMat.color = Colors [15];
			ChasMat.color = Colors [15];

		}
		 if (id == 16) {
           //Military
			BodyMat.color = Colors [16];
			BatMat.color = Colors [16];
			HydMat.color = Colors [16];
			ChasMat.color = Colors [16];

		}
		 if (id == 17) {
           //Pink
			BodyMat.color = Colors [17];
			BatMat.color = Colors [17];
			HydMat.color = Colors [17];
			ChasMat.color = Colors [17];
			

		}
		 if (id == 18) {
          //Cheetah
			BodyMat.color = Colors [18];
			BatMat.color = Colors [18];
			HydMat.color = Colors [18];
			ChasMat.color = Colors [18];

		}
		 if (id == 19) {
           //Chocolate
			BodyMat.color = Colors [19];
			BatMat.color = Colors [19];
			HydMat.color = Colors [19];
			ChasMat.color = Colors [19];

		}
		 if (id == 20) {
           //Cyan
			BodyMat.color = Colors [20];	
			BatMat.color = Colors [20];
			HydMat.color = Colors [20];
			ChasMat.color = Colors [20];

		}
		 if (id == 21) {
			BodyMat.color = Colors [21];
			BatMat.color = Colors [21];
			HydMat.color = Colors [21];
			ChasMat.color = Colors [21];

		}

    }


   
}
