/*
 * Stores a player nickname, a coin balance and a one-time free-rename flag in PlayerPrefs, and
 * shows the name in the UI. Start fills in any missing keys. newnickname sends a rename either
 * down the free path or to BuyNickName, depending on the flag, and both paths end in refresh,
 * which passes the name to Photon and reloads the scene. Update copies the stored name into the
 * label every frame, so the label follows any change in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class nicknames : Photon.MonoBehaviour
{
    public GameObject PhotonEvent;
    public GameObject button;
    public GameObject NicknameInputPanel;
    public Text NickName;
    public InputField inputField;
    public bl_LobbyUI LobbyUi;
    public GameObject buttonok;
    public GameObject buttonbuy;
    public int coin = 0;
    public int buynick;
    public Text nickbuy;
 

    private void Start()
    {

        if (PlayerPrefs.HasKey("PlayerName"))
        {
            PlayerPrefs.GetInt("PlayerName");
            this.NickName.text = PlayerPrefs.GetString("PlayerName");
        }
        else
        {

            // The int overload of Random.Range excludes its upper bound, so the default suffix
            // runs from 0 to 99979.
            PlayerPrefs.SetString("PlayerName", "Player" + UnityEngine.Random.Range(0, 99980));
            PlayerPrefs.Save();

        }

        if (PlayerPrefs.HasKey("TotalCoins"))
        {
            PlayerPrefs.GetInt("TotalCoins");

        }
        else
           
        {

            PlayerPrefs.SetInt("TotalCoins", 2000);


        }
        // The balance is cached here only once, and the reload in refresh runs Start again so it
        // is read afresh.
        coin = PlayerPrefs.GetInt("TotalCoins");

        // PlayerNames acts as a flag: "0" means the free rename is still unused, and "1" means
        // later renames cost buynick coins.
        if (PlayerPrefs.HasKey("PlayerNames"))
        {



            PlayerPrefs.GetString("PlayerNames");
            
            this.nickbuy.text = "" + this.buynick;
            this.buttonbuy.SetActive(true);

        }
        else
        {


            PlayerPrefs.SetString("PlayerNames", "0");
            this.buttonok.SetActive(true);
        }

    }

    public void buttonname()
    {
        this.button.SetActive(false);
        this.NicknameInputPanel.SetActive(true);

    }

    public void newnickname()
    {
        switch (PlayerPrefs.GetString("PlayerNames"))
        {
            case "0":


                string inputText = this.inputField.text;
                this.inputField.text = string.Empty;
                PlayerPrefs.SetString("PlayerName", inputText);
                Debug.Log("NewNickName/" + PlayerPrefs.GetString("PlayerName"));
                PlayerPrefs.SetString("PlayerNames", "1");
                this.button.SetActive(true);
                this.NicknameInputPanel.SetActive(false);

                refresh();

                break;
            case "1":
                BuyNickName();

                this.buttonbuy.SetActive(true);
                
                break;
        }
    }

    private void Update()
    {

        this.NickName.text = PlayerPrefs.GetString("PlayerName");

    }

    public void BuyNickName()
    {
      
        // The check uses the cached balance but the deduction uses the stored one; with 2000 coins
        // and a price of 500, TotalCoins becomes 1500.
        if (coin >= buynick)
        {

            string inputText = this.inputField.text;
            this.inputField.text = string.Empty;
            PlayerPrefs.SetString("PlayerName", inputText);
            Debug.Log("NewNickName/" + PlayerPrefs.GetString("PlayerName"));
            this.button.SetActive(true);
            this.NicknameInputPanel.SetActive(false);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) - this.buynick);

            refresh();


        }
        else
        {

            this.nickbuy.text = "NO MONEY";
          

        }
            
        


    }
    public void refresh()
    {
        PhotonNetwork.Disconnect();
        PhotonNetwork.playerName = PlayerPrefs.GetString("PlayerName");
        // Reloading the current scene runs Start again, so the coin balance and buttons are
        // rebuilt from the updated PlayerPrefs.
        Application.LoadLevel(Application.loadedLevel);
    }

}
