/*
 * Start reads the saved tier from PlayerPrefs, registers for rewarded-video callbacks and hides
 * admob. Once a rewarded video is loaded, Update picks the coin amount for the tier, enables that
 * tier's button and shows admob. A video closed after being watched to the end calls restarts.
 * restarts credits the coins, saves the next tier and opens RestartPanel.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward lobby with five coin tiers saved under "revards1". Each rewarded video watched to the
/// end pays the current tier and advances it.
/// </summary>
public class revardlobby : MonoBehaviour, IRewardedVideoAdListener
{
    /// <summary>
    /// buttons to buttons4 belong to tiers 0 to 4. For ids 0 to 4, Update makes only the button for
    /// id interactable.
    /// </summary>
    public Button buttons;
    public Button buttons1;
    public Button buttons2;
    public Button buttons3;
    public Button buttons4;
    public Image Tier1Image;
    public Image Tier2Image;
    public Image Tier3Image;
    public Image Tier4Image;
    public Image Tier5Image;
    public GameObject admob;
    /// <summary>
    /// Coin amount for the current tier, set by Update and added to TotalCoins by restarts. It
    /// stays 0 until a video has loaded.
    /// </summary>
    public int money = 0;
    /// <summary>
    /// Tier index copied from "revards1". Values 0 to 4 select a tier, and 5 wraps back to 0.
    /// </summary>
    public int id = 0;
    public Button free;
    public GameObject RestartPanel;




    void Start()
    {
        // Creates the key with 0 on first launch, so the first tier is 3000.
        if (PlayerPrefs.HasKey("revards1"))
        {
            PlayerPrefs.GetInt("revards1");
            
        }
        else
        {
            PlayerPrefs.SetInt("revards1", 0);
        }

        id = PlayerPrefs.GetInt("revards1");


        Appodeal.setRewardedVideoCallbacks(this);
        Debug.Log("Rewarded1");

        // admob stays hidden until Update sees a loaded rewarded video.
        admob.SetActive(false);
    }
    public void pokaz()
    {
        Appodeal.show(Appodeal.REWARDED_VIDEO);
        Appodeal.show(Appodeal.REWARDED_VIDEO); 

    }
   
    void Update()
    {
       


        // Checked every frame. Until a video is loaded, free, the tier buttons and admob keep
        // their current state.
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO) == true)
        {
            free.interactable=true;

            if(id==0)
            {
                money = 3000;
                buttons.interactable = true;
                buttons1.interactable = false;
                buttons2.interactable = false;
                buttons3.interactable = false;
                buttons4.interactable = false;
            }
            if (id == 1)
            {
                money = 5000;
                buttons.interactable = false;
                buttons1.interactable = true;
                buttons2.interactable = false;
                buttons3.interactable = false;
                buttons4.interactable = false;
            }
            if (id == 2)
            {
                money = 7000;
                buttons.interactable = false;
                buttons1.interactable = false;
                buttons2.interactable = true;
                buttons3.interactable = false;
                buttons4.interactable = false;
            }
            if (id == 3)
            {
                money = 9000;
                buttons.interactable = false;
                buttons1.interactable = false;
                buttons2.interactable = false;
                buttons3.interactable = true;
                buttons4.interactable = false;
            }
            if (id == 4)
            {
                money = 12000;
                buttons.interactable = false;
                buttons1.interactable = false;
                buttons2.interactable = false;
                buttons3.interactable = false;
                buttons4.interactable = true;
            }
            // After the fifth tier is paid, the saved counter reaches 5. This resets it to 0, and
            // from the next frame tier 0 pays 3000 again.
            if (id == 5)
            {
                PlayerPrefs.SetInt("revards1", 0);
                id = PlayerPrefs.GetInt("revards1");
            }

            admob.SetActive(true);
        }
    }


    public void restart()
    {
        RestartPanel.SetActive(true);
    }
    /// <summary>
    /// Example: with id 2 this adds 7000 to TotalCoins and saves revards1 as 3. The id field keeps
    /// its value until Start or the wrap at 5 reads PlayerPrefs again.
    /// </summary>
    public void restarts()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + money);
        PlayerPrefs.SetInt("revards1", PlayerPrefs.GetInt("revards1", 0) + 1);
        restart();
    }
    public void onRewardedVideoLoaded()
    {
        Debug.Log("Rewarded Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        Debug.Log("Rewarded Video failed to load");
    }

    public void onRewardedVideoShown()
    {
        Debug.Log("Rewarded Video opened");
    }

    public void onRewardedVideoClosed(bool isFinished)
    {


        // Only a video watched to the end pays out. A skipped one is only logged.
        if (isFinished) restarts();
        
        Debug.Log("Rewarded Video closed, finished:" + isFinished);
    }

    /// <summary>
    /// The network's amount and name are only logged. The payout comes from money.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name)
    {
        Debug.Log("Rewarded Video Reward: " + amount + " " + name);
    }
}
