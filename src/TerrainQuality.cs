/*
 * Applies saved graphics-quality levels to two terrains, three alternative water objects, the
 * camera and the RCC particle setting. Start reads each level from PlayerPrefs and then calls
 * every apply method once. Each method maps index 0 to 2 (0 or 1 for particles) to fixed values,
 * and any other value leaves that target untouched. The methods are public and can be called again
 * after a field changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TerrainQuality : MonoBehaviour
{
    private RCC_Settings RCCSettingsInstance;
    /// <summary>
    /// Fetches RCC_Settings.Instance on first access and reuses the cached reference afterwards.
    /// </summary>
    private RCC_Settings RCCSettings
    {
        get
        {
            if(RCCSettingsInstance == null)
            {
                RCCSettingsInstance = RCC_Settings.Instance;
            }

            return RCCSettingsInstance;
        }
    }

    [Separator("Террейн")]
    public Terrain terrain;
    public Terrain Grass;
    [Separator("Трава")]
    public int idgrass;
    public GameObject GRass_Sun;
    [Separator("Порисовка камеры")]
    public Camera camera;
    public int idRenDist;
    [Separator("Порисовка камеры")]
    public int idPart;
    [Separator("Дальность прорисовки")]
    public int iddistance;
    [Separator("Качество террейна")]
    public int idpixel;
    [Separator("Качество Воды")]
    public int idwater;
    public GameObject Water_Lou;
    public GameObject Water_Good;
    public GameObject Water_Hight;

    public void nastr_grass()
    {
        // Level 0 hides foliage and GRass_Sun; levels 1 and 2 share a 50-unit detail distance and
        // differ only in density, 0.5 versus 1.
        if (idgrass == 0)
        {
            Grass.drawTreesAndFoliage = false;
            GRass_Sun.SetActive(false);
        }
        if (idgrass == 1)
        {
            GRass_Sun.SetActive(true);
            Grass.drawTreesAndFoliage = true;
            Grass.detailObjectDistance = 50;
            Grass.detailObjectDensity = 0.5f;
        }
        if (idgrass == 2)
        {
            GRass_Sun.SetActive(true);
            Grass.drawTreesAndFoliage = true;
            Grass.detailObjectDistance = 50;
            Grass.detailObjectDensity = 1f;
        }
    }
    public void nastr_distance()
    {
        // Higher levels push the basemap switch further out: 40, 50, then 60 units.
        if (iddistance == 0)
        {
            terrain.basemapDistance = 40;
        }
        if (iddistance == 1)
        {
            terrain.basemapDistance = 50;
        }
        if (iddistance == 2)
        {
            terrain.basemapDistance = 60;
        }

    }
    public void nastr_idpixel()
    {
        // A lower pixel error gives a finer heightmap, so level 2, at 30, is the most detailed of
        // the three.
        if (idpixel == 0)
        {
            terrain.heightmapPixelError = 100;
        }
        if (idpixel == 1)
        {
            terrain.heightmapPixelError = 60;
        }
        if (idpixel == 2)
        {
            terrain.heightmapPixelError = 30;
        }
    }
    public void nastr_idwater()
    {
        // For levels 0 to 2 exactly one water object stays active.
        if (idwater == 0)
        {
            Water_Lou.SetActive(true);
            Water_Good.SetActive(false);
            Water_Hight.SetActive(false);
        }
        if (idwater == 1)
        {
            Water_Lou.SetActive(false);
            Water_Good.SetActive(true);
            Water_Hight.SetActive(false);
        }
        if (idwater == 2)
        {
            Water_Lou.SetActive(false);
            Water_Good.SetActive(false);
            Water_Hight.SetActive(true);
        }
    }
    public void RenderDistanse()
    {
        camera.farClipPlane = idRenDist;

    }
    public void Particle()
    {
        // Level 0 turns RCC particle effects off and level 1 turns them on.
        if (idPart == 0)
        {
            RCCSettings.dontUseAnyParticleEffects = true;
        }
        if (idPart == 1)
        {
            RCCSettings.dontUseAnyParticleEffects = false;
        }
    }
    void Start()
    {
        terrain.drawHeightmap = true;

        // GetInt returns 0 for a missing key, so with nothing saved every level is the lowest: no
        // foliage, low water, pixel error 100, basemap 40 and no particles.
        idwater = PlayerPrefs.GetInt("WaterID");
        idgrass = PlayerPrefs.GetInt("GrassID");
        idpixel = PlayerPrefs.GetInt("pixelID");
        iddistance = PlayerPrefs.GetInt("distID");
        // This is not a level index; the value goes straight into the camera's far clip distance,
        // and with none saved the camera keeps its own.
        idRenDist = PlayerPrefs.GetInt("RenderDist", (int)camera.farClipPlane);
        idPart = PlayerPrefs.GetInt("PartID");

        // All fields are loaded above before any of them is applied.
        nastr_idwater();
        nastr_grass();
        nastr_idpixel();
        nastr_distance();
        RenderDistanse();
        Particle();
    }
}
