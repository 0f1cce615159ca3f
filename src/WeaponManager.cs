using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WeaponManager : MonoBehaviour
{
    //++++     Three Stats   +++++++//
    [System.Serializable]
    public class Weapon
    {
        [Tooltip(" M1911, AK-47, ShotGun(Remington 870), MP5, SVD")]
        public string name;
        public int firerate;
        public int range;
        public int MagazineSize;
        public GameObject Model;

        public int price;
        public Sprite nameSprite;
        [Tooltip("false=Unlocked, true= Lock")]
        public bool Unlocked;
    }
    //++++     Three Stats   ++//

    public Weapon[] weapons;

    public GameObject FireRateImg;
    public GameObject RangeImg;
    public GameObject MagazineImg;
    public Text NameTxt;

	public GameObject watchvideopanel;
	public Button playBtn, buyBtn;
	public GameObject BuyfailedPanel,BuySuccessPanel, lockPanel,ScorePanel;
	// array of Strings containing the name of the weapons
	public readonly string[] WeaponKeys = new string[] { "Dragunov", "AK-47", "Remington 870", "MP5"};
	public Text priceTxt;

	public Image nameImage;
	public GameObject VideoNotAvailablePanel;
    public AudioClip ClickSound;

	int count;
	void Start()
    {
		PlayerPrefs.SetInt ("Dragunov", 1);
		watchvideopanel.SetActive (false);
        updateLockStatus();
        UpdateStats();

       
        RefreshScore();
#if UNITY_ANDROID
        if(Application.platform ==RuntimePlatform.Android && !Application.isEditor)
        {
            Advertisement.Initialize(Adpack.Unity_ID);
            admob.Admob.Instance().initAdmob(Adpack.AD_MOB_ID, Adpack.AD_MOB_INTERSTITIAL_ID);
            admob.Admob.Instance().loadInterstitial();
            StartApp.StartAppWrapper.init();
            StartApp.StartAppWrapper.loadAd();
        }
#endif

        
    }
    public void updateLockStatus()
    {

        for (int i=0; i< weapons.Length; i++)
        {
            weapons[i].Unlocked = System.Convert.ToBoolean(PlayerPrefs.GetInt(WeaponKeys[i]));
           



			if (weapons [count].Unlocked) {
            
                buyBtn.gameObject.SetActive(false);
                playBtn.gameObject.SetActive(true);
                 lockPanel.SetActive(false);

            }
            else
            {
                lockPanel.SetActive(true);
                playBtn.gameObject.SetActive(false);
               
                buyBtn.gameObject.SetActive(true);
            }

        }
    
    }



    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        }
    }

    //++++     Controller Buttons   ++++++//
    public void NextWeapon()
    {
       
        PlayButtonClickSound();
        HideAllModels();
        if (count < weapons.Length)
        {
            count++;
            if (count == weapons.Length)
            {
                count = 0;
      
            }


            UpdateStats();


			if (weapons [count].Unlocked) 
			{
            
                buyBtn.gameObject.SetActive(false);
                playBtn.gameObject.SetActive(true);
                lockPanel.SetActive(false);
            }
            else
            {
                lockPanel.SetActive(true);
                playBtn.gameObject.SetActive(false);
               
                buyBtn.gameObject.SetActive(true);
            }
         



        }
    }
    public void PreviousWeapon()
    {
      
        PlayButtonClickSound();
        HideAllModels();

        if (count >= 0)
        {
            count--;
            if (count == -1)
            {
                count = 3;

            }


            UpdateStats();

			if (weapons [count].Unlocked) 
			{
            
                buyBtn.gameObject.SetActive(false);
                playBtn.gameObject.SetActive(true);
                lockPanel.SetActive(false);
            }
            else
            {
                lockPanel.SetActive(true);
                playBtn.gameObject.SetActive(false);
               
                buyBtn.gameObject.SetActive(true);
            }
          

        }


    }

    void UpdateStats()
    {

        weapons[count].Model.SetActive(true);
        NameTxt.text = weapons[count].name;



        float maxValue = 0;

        //++++     firerate   ++++++//
        maxValue = weapons.Max(x => x.firerate);
        FireRateImg.GetComponent<Image>().fillAmount = weapons[count].firerate / maxValue;
        FireRateImg.transform.GetChild(0).GetComponent<Text>().text = weapons[count].firerate + "/" + maxValue;

        //++++     range   ++++++//
        maxValue = weapons.Max(x => x.range);
        RangeImg.GetComponent<Image>().fillAmount = weapons[count].range / maxValue;
        RangeImg.transform.GetChild(0).GetComponent<Text>().text = weapons[count].range + "/" + maxValue;

        //++++     Magazine Size   ++++++//
        maxValue = weapons.Max(x => x.MagazineSize);
        MagazineImg.GetComponent<Image>().fillAmount = weapons[count].MagazineSize / maxValue;
        MagazineImg.transform.GetChild(0).GetComponent<Text>().text = weapons[count].MagazineSize + "/" + maxValue;

		priceTxt.text = weapons [count].price.ToString ();
		nameImage.sprite = weapons [count].nameSprite;
    }

    // method to hide all models.
    void HideAllModels()
    {
        foreach (Weapon wep in weapons)
        {

            wep.Model.SetActive(false);
        }
    }

    void PlayButtonClickSound()
    {


        GetComponent<AudioSource>().PlayOneShot(ClickSound);



    }


	// once cliked on the buy button, a check is performed if the player has the required money or not.
	public void BuyWeapon()
	{
      
		PlayButtonClickSound ();
		// totalscores is the total number of scores one player has in the moment.
		int totalscores = PlayerPrefs.GetInt ("TotalScores");
        // the weapon that we have at that count get disabled
        weapons[count].Model.SetActive(false);
        // if the player does not have enough money. we print the BuyfailedPanel (an error message).
        if (totalscores < weapons[count].price)
		{
			BuyfailedPanel.SetActive (true);
		}
        // else if  we print a BuySuccesspanel(a success message).
        else if (totalscores >= weapons[count].price)
        {
			BuySuccessPanel.SetActive (true);
		}
		else
        {
			print ("I dont know what is happening at the Shop/BuyWeapon");
		}
	}

	// General Method to close any panle like "Not avoidable"
	public void CancelPanel(GameObject panelContainingCancelButton)
    {
      
        PlayButtonClickSound();
        panelContainingCancelButton.SetActive(false);
       // if player cancels the buy process, we need to info the game to show the 3D Model again
       weapons[count].Model.SetActive(true);
       
	}


    // General Mthod to close any panel thru firring an OK.
    //Differnce between Cancel and Ok as per now is just cosmetic ( Text and Color)
    public void OkFalsi(GameObject panelContainingCancelButton)
    {
       
        PlayButtonClickSound();
        panelContainingCancelButton.SetActive(false);
        //  if player cancels the buy process, we need to info the game to show the 3D Model again
        weapons[count].Model.SetActive(true);
       
    }



	/* BuySucess panel contains 2 buttons:
	 *1: Buy: once clicked . we issue the weapon to the player. and deduct the  money.  WE also set the weapon's key (e.g. "Dragunov") to 1 so that it stays unlocked.
	 * 2: Cancel: close the panel and display 3d model again.
	 */

	public void Buy(GameObject panel)
	{
		int totalscores =PlayerPrefs.GetInt ("TotalScores")- weapons[count].price;

        PlayerPrefs.SetInt("TotalScores", totalscores);

        PlayerPrefs.SetInt(WeaponKeys[count],1);




        updateLockStatus();

        RefreshScore();



		panel.SetActive (false);
		weapons[count].Model.SetActive(true);


	}








   

    public void play()
    {

		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
		}
		PlayerPrefs.SetInt("SelectedWeapon", count);

      

        PlayButtonClickSound();
        PlayerPrefs.SetString("Scene", "CrazyLevelScene");

        UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
    }
    IEnumerator delayPlay()
    {
        yield return new WaitForSeconds(0.5f);
        print("delayPlay");

    }





	public void WatchVideo()
	{

		RefreshScore ();
		ShowAd ("rewardedVideo");


		watchvideopanel.SetActive (false);

	}

		public void ShowAd(string zone = "rewardedVideo")
	
	{
	
	var options= new ShowOptions();



		options.resultCallback =AdCallbackhanler;
	
	if(Advertisement.isReady(zone))
	{
	
		Advertisement.Show(zone,options);
	}
		else
		{
			
			ifVideoNotWatched ();
		}
	
	
	}


	private void AdCallbackhanler(ShowResult result)
	{
	
	switch(result)
	{
	case ShowResult.Finished:
	
			ifVideoWatched ();
		break;
		case ShowResult.Skipped:
		
		ifVideoNotWatched ();
		break;
		
		case ShowResult.Failed:
		
		ifVideoNotWatched ();
		break;
	}
	
	}


	void ifVideoWatched()
	{

		watchvideopanel.SetActive (false);



		PlayerPrefs.SetInt(WeaponKeys[count],1);

		updateLockStatus ();
		RefreshScore ();



		weapons[count].Model.SetActive(true);



	}

	void ifVideoNotWatched()
	{
		VideoNotAvailablePanel.SetActive (true);
		watchvideopanel.SetActive (false);
	}


	public void RefreshScore()
	{

		ScorePanel.GetComponentInChildren<Text>().text =PlayerPrefs.GetInt("TotalScores").ToString();
	}



}
