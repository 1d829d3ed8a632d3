/*
 * Runs the game HUD. It opens and closes the bag panel, map and pause layers by toggling objects
 * and setting Time.timeScale to 0 or 1, switches bag tabs, and drives a bonus offer. Start finds
 * the inventory and player by tag, and after 3 seconds shows the bonus through the Animator's
 * Bonus flag. Accepting the bonus adds random items, starts a 30 second timer and pauses.
 * Declining only starts the timer. When the timer image drains, the TimeRdy trigger fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIController : MonoBehaviour {
    public Animator anim;

    private PlayerController player;
    private CharacterSlot charSlot;
    private Transform playerPos;
    private InventoryController inventory;
    private int idLevel;

    public GameObject closer;

    public GameObject SaveLock;

    public GameObject[] Layers;
    public GameObject[] Buttons;

    public Canvas mainPanel;

    public Image TimerImg;
    public GameObject TimerImgObj;

    public bool Timer;

    public int AmoCount;
    public Text countText;

    public GameObject[] Map;

    public int x;

    public GameObject pauseLayer;
    
    // Use this for initialization
    void Start () {
        mainPanel.enabled = false;
        // Overwrites any Inspector value with this object's own Animator.
        anim = GetComponent<Animator>();
        inventory = GameObject.FindGameObjectWithTag("Inventory").GetComponent<InventoryController>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        playerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        StartCoroutine(StartBonus());
    }

    public void ChangeBtnLayer(int LayerId)
    {
        // Layers and Buttons pair by index, and x tracks the open one: its button shrinks to 60
        // and the new tab's button grows to 70.
        Layers[x].SetActive(false);
        Buttons[x].GetComponent<RectTransform>().sizeDelta = new Vector2(60,60);
        Layers[LayerId].SetActive(true);
        Buttons[LayerId].GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
        x = LayerId;
    }

    IEnumerator StartBonus()
    {
        // The wait uses scaled time, so a pause delays the offer.
        yield return new WaitForSeconds(3f);
        closer.SetActive(false);
        anim.SetBool("Bonus",true);
    }

    // Update is called once per frame
    void Update ()
	{
	    if (Timer)
	    {
	        // The image drains from 1 to 0 over 30 seconds of scaled time and stands still while
	        // timeScale is 0.
	        TimerImg.fillAmount -= Time.deltaTime/30;
	        if (TimerImg.fillAmount <= 0)
	        {
	            anim.SetTrigger("TimeRdy");
                TimerImgObj.SetActive(false);
                Timer = false;
	        }
	    }
	}

    public void SaveBtn()
    {
        SaveLock.SetActive(true);
    }

    public void ResNo()
    {
        // Time.timeScale persists across scene loads, so it is reset before loading scene 0.
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public void YesBonus()
    {
        // The integer range excludes its top, so both ids fall between 1 and 3.
        var rand1 = Random.Range(1, 4);
        var rand2 = Random.Range(1, 4);

        // The bound is rerolled on every check, so each loop adds between 3 and 5 items.
        for (int i = 0; i < Random.Range(3, 6); i++)
        {
            inventory.AddItem(rand1);
        }

        for (int i = 0; i < Random.Range(3, 6); i++)
        {
            // When both rolls match, item id 5 is added instead of a duplicate.
            if (rand2 == rand1)
            {
                inventory.AddItem(5);
            }
            else
            {
                inventory.AddItem(rand2);
            }
        }
        anim.SetBool("Bonus", false);
        Timer = true;
        TimerImg.fillAmount = 1;
        TimerImgObj.SetActive(true);
        PausePress();
        Ads.ShowRewardedAd();
    }

    public void TakeBonus()
    {
        anim.SetBool("Bonus", true);
    }

    public void NoBonus()
    {
        anim.SetBool("Bonus", false);
        Timer = true;
        TimerImg.fillAmount = 1;
        TimerImgObj.SetActive(true);
    }

    public void BagButton()
    {
        Time.timeScale = 0;
        mainPanel.enabled = true;
        // A zero AmoCount leaves whatever text countText already had.
        if (AmoCount > 0)
        {
            countText.text = AmoCount.ToString();
        }
        
        Input.multiTouchEnabled = false;
    
        // Any build in progress is cancelled before the bag opens.
        if (player.building)
        {
            player.CancelButt();
            player.building = false;
        }
    }

    public void CloseLayer()
    {
        Time.timeScale = 1;
        Layers[x].SetActive(false);
        Buttons[x].GetComponent<RectTransform>().sizeDelta = new Vector2(60,60);
        // Closing always returns the bag to tab 0 for the next open.
        Layers[0].SetActive(true);
        Buttons[0].GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
        x = 0;
        PlayerController.Inst.addItemsInventory();
        mainPanel.enabled = false;
        Input.multiTouchEnabled = true;
    }

    public void MapButt()
    {
        Time.timeScale = 0;
        // The map is chosen by the player's x position: above 240 shows Map[1], otherwise Map[0],
        // and CloseMapButt hides the same one via idLevel.
        if (playerPos.position.x > 240)
        {
            idLevel = 1;
            Map[idLevel].SetActive(true);
        }
        else
        {
            idLevel = 0;
            Map[idLevel].SetActive(true);
        }
    }

    public void CloseMapButt()
    {
        Time.timeScale = 1;
        Map[idLevel].SetActive(false);
    }

    public void MenuPress()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public void PausePress()
    {
        player.CancelButt();
        Time.timeScale = 0;
        pauseLayer.SetActive(true);
    }

    public void ClosePress()
    {
        Time.timeScale = 1;
        SaveLock.SetActive(false);
        pauseLayer.SetActive(false);
    }
    
}
