/*
 * Every frame writes a bomb or slot count from MainScript's static fields into the bombAmount
 * Text, with the format picked by three flags: slot count, used over total slots, a bare in-game
 * number, or, with no flag set, a pluralised bomb count.
 */
using UnityEngine;
using UnityEngine.UI;

public class showBombs : MonoBehaviour {

    public Text bombAmount;
    public bool isSlots;
    public bool isFreeSlots;
    public bool isIngame;

    string slotSuffix = string.Empty;
    string bombSuffix = string.Empty;
    // Use this for initialization
    void Start()
    {  
    }
	
    // Update is called once per frame
    void Update ()
    {

        // The flag checks are independent, so if several flags are set the last matching block
        // writes the final text.
        if (isSlots) 
            {
                if (MainScript.bagsize > 1)
                {
                    slotSuffix = "s";
                }
                bombAmount.text = MainScript.bagsize + " Slot" + slotSuffix;
            }

        if (isFreeSlots)
        {
            // For example, 2 bombs and a bagsize of 5 show "2/5 Slots".
            bombAmount.text = MainScript.globalBombsAmount + "/" + MainScript.bagsize + " Slots";
        }

        if (isIngame)
        {
            bombAmount.text = MainScript.globalBombsAmount.ToString();
        }


        // Language 0 gives "1 Bomb" or "0 Bombs" and "3 Bombs"; language 1 gives "1 Bombe" or "3
        // Bomben"; any other language value leaves the text unchanged.
        if (!isFreeSlots && !isSlots && !isIngame)
        {
        // set "s" for english or "en" for german language
            // english
            if (MainScript.language == 0)
            {
               if (MainScript.globalBombsAmount == 1)
               {
                     bombSuffix = string.Empty;
               } else
               {
                     bombSuffix = "s";
               }
                    bombAmount.text = MainScript.globalBombsAmount + " Bomb" + bombSuffix;
            }
            // german
            if (MainScript.language == 1)
            {
                if (MainScript.globalBombsAmount == 1)
                {
                    bombSuffix = "e";
                }
                else
                {
                    bombSuffix = "en";
                }
                    bombAmount.text = MainScript.globalBombsAmount + " Bomb" + bombSuffix;

            }
        }


    }
}
