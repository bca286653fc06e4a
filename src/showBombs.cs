using UnityEngine;
using UnityEngine.UI;

public class showBombs : MonoBehaviour {

    public Text bombAmount;
    public bool isSlots;
    public bool isFreeSlots;
    public bool isIngame;

    string ss = string.Empty;
    string bs = string.Empty;
    // Use this for initialization
    void Start()
    {  
    }
	
    // Update is called once per frame
    void Update ()
    {

        if (isSlots) 
            {
                // The plural s is added only above one slot.
                if (MainScript.bagsize > 1)
                {
                    ss = "s";
                }
                bombAmount.text = MainScript.bagsize + " Slot" + ss;
            }

        if (isFreeSlots)
        {
            bombAmount.text = MainScript.globalBombsAmount + "/" + MainScript.bagsize + " Slots";
        }

        // If several flags are set, this later write decides the text.
        if (isIngame)
        {
            bombAmount.text = MainScript.globalBombsAmount.ToString();
        }


        // A language other than 0 or 1 leaves the text unchanged.
        if (!isFreeSlots && !isSlots && !isIngame)
        {
        // set "s" for english or "en" for german language
            // english
            if (MainScript.language == 0)
            {
               if (MainScript.globalBombsAmount == 1)
               {
                     bs = string.Empty;
               } else
               {
                     bs = "s";
               }
                    bombAmount.text = MainScript.globalBombsAmount + " Bomb" + bs;
            }
            // german
            if (MainScript.language == 1)
            {
                // German uses Bombe for exactly one and Bomben otherwise. English adds s for every
                // count except one, so 0 gives "0 Bombs".
                if (MainScript.globalBombsAmount == 1)
                {
                    bs = "e";
                }
                else
                {
                    bs = "en";
                }
                    bombAmount.text = MainScript.globalBombsAmount + " Bomb" + bs;

            }
        }


    }
}
