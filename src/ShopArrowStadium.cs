/*
 * Switches a stadium shop between two item sets on each click. Buy and select buttons are shown or
 * hidden according to gameManager's stadium flags, and the current stadium's select button gets
 * the selected sprite. Each branch of onClick ends by swapping which of left and right is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopArrowStadium : MonoBehaviour
{
    public GameObject[] itemsArrToOff;
    public GameObject[] itemsArrToOn;
    public GameObject left;
    public GameObject right;
    public Sprite select;
    public Sprite selected;
    // Start is called before the first frame update
    void Start()
    {
        if (gameManager.instance.stadium2Value == 0)
        {
            // Hidden at start while stadium2Value is 0, which matches the rule onClick applies to
            // the same button.
            GameObject.Find("SelectStadium3").SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void onClick()
    {
        // GameObject.Find returns only active objects, so this branch runs while an active
        // LeftArrow exists; it hides itemsArrToOff and shows itemsArrToOn.
        if (GameObject.Find("LeftArrow"))
        {
            foreach (GameObject el in itemsArrToOff)
            {
                el.SetActive(false);
            }

            foreach (GameObject el in itemsArrToOn)
            {
                // Both buttons in this set are ruled by stadium3Value: a value of 1 hides the buy
                // button and a value of 0 hides the select button.
                if (el.name == "BuyButtonStadium1" && gameManager.instance.stadium3Value == 1)
                {
                    el.SetActive(false);
                }
                else if (el.name == "SelectStadium2" && gameManager.instance.stadium3Value == 0)
                {
                    el.SetActive(false);
                }
                else
                {
                    el.SetActive(true);
                    if (el.name == "SelectStadium2" && gameManager.instance.currentStadium == 2)
                    {
                        el.GetComponent<Image>().sprite = selected;
                    }
                }
            }
            right.SetActive(true);
            left.SetActive(false);
        }
        else
        {

            print(gameManager.instance.stadium2Value);
            foreach (GameObject el in itemsArrToOff)
            {
                if (el.name == "BuyButtonStadium2" && gameManager.instance.stadium2Value == 1)
                {
                    el.SetActive(false);

                }
                else if (el.name == "SelectStadium3" && gameManager.instance.stadium2Value == 0)
                {
                    el.SetActive(false);
                }
                else
                {
                    el.SetActive(true);
                    if (el.name == "SelectStadium3" && gameManager.instance.currentStadium == 3)
                    {
                        el.GetComponent<Image>().sprite = selected;
                    }
                }
               
            }
            foreach (GameObject el in itemsArrToOn)
            {
                el.SetActive(false);
            }
            if (gameManager.instance.stadium2Value == 1)
            {
                // Element 5 is shown whenever stadium2Value is 1, overriding anything the loop
                // above hid; the array needs at least six entries on this path.
                itemsArrToOff[5].SetActive(true);
            }
            right.SetActive(false);
            left.SetActive(true);
        }
    }
}
