/*
 * Restores and advances a five-part unlock sequence for the menu, and keeps it across sessions in
 * PlayerPrefs. Awake first locks every part through startup. It then turns back on whatever the
 * saved checkpoint, lock, flame and credits keys record, and hooks the input field's end-of-edit
 * event. On each finished entry, CodeHandler compares the text with the five passwords and two
 * fixed codes. An accepted password raises progress, progressUnlock opens the part matching the
 * new count, and the lock and checkpoint keys are written so the next Awake rebuilds the same
 * menu. The int fields mirror saved keys, while the bool fields hold the live state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InputHandler : MonoBehaviour
{
    public static List<string> passwords = new List<string>();
    /// <summary>
    /// Snapshot of the field taken at the start of CodeHandler. Later Clear calls empty the field
    /// but not this copy, so every check in one call compares the same text.
    /// </summary>
    private string inputString;
    public InputField stringField;
    public Canvas MainMenu;
    public GameObject candleFlame;
    /// <summary>
    /// Number of passwords accepted so far, saved under "progress". It decides which part opens,
    /// not which password was typed.
    /// </summary>
    int progress;
    public Button partOneButton;
    public Button partTwoButton;
    public Button partThreeButton;
    public Button partFourButton;
    /// <summary>
    /// Part five is shown or hidden as a whole object instead of having its interactable flag
    /// toggled like the other four parts.
    /// </summary>
    public GameObject partFiveButton;
    public GameObject credits;
    public string Password1;
    public string Password2;
    public string Password3;
    public string Password4;
    public string Password5;
    public bool partOne_Checkpoint;
    public bool partTwo_Checkpoint;
    public bool partThree_Checkpoint;
    public bool partFour_Checkpoint;
    public bool partFive_Checkpoint;
    /// <summary>
    /// Each lock is set once its password has been accepted, so each password can raise progress
    /// only once, even after a restart.
    /// </summary>
    public bool lock1;
    public bool lock2;
    public bool lock3;
    public bool lock4;
    public bool lock5;
    /// <summary>
    /// Saved flags read in Awake: 1 means the part was reached, and any other value leaves it
    /// locked.
    /// </summary>
    int checkpoint1;   
    int checkpoint2;
    int checkpoint3;
    int checkpoint4;
    int checkpoint5;
    /// <summary>
    /// Becomes 1 when MenuButtonScript.loadPart3 runs. RESET leaves this key unchanged.
    /// </summary>
    int flameCheck;
    int creditsCheck;
    int intLock1;
    int intLock2;
    int intLock3;
    int intLock4;
    int intLock5;

    void Awake()
    {
        choiceButtonScript.Decline = false;
        // Everything starts locked here. The restore steps below only switch things on, so this
        // baseline is what keeps unsaved parts closed.
        startup();
        Clear();
        FindObjectOfType<AudioManager>().SceneSwitchSoundOn();
        FindObjectOfType<AudioManager>().StopPlaying("NightdreamMusic");
        FindObjectOfType<AudioManager>().Play("RipplesMusic");

        // CodeHandler is registered before LockInput, so the text is compared before LockInput
        // empties the field.
        stringField.onEndEdit.AddListener(delegate { CodeHandler(); });
        stringField.onEndEdit.AddListener(delegate { LockInput(stringField); });


        checkpoint1 = PlayerPrefs.GetInt("checkpoint1",0);
        checkpoint2 = PlayerPrefs.GetInt("checkpoint2",0);
        checkpoint3 = PlayerPrefs.GetInt("checkpoint3",0);
        checkpoint4 = PlayerPrefs.GetInt("checkpoint4", 0);
        checkpoint5 = PlayerPrefs.GetInt("checkpoint5", 0);
        intLock1 = PlayerPrefs.GetInt("intLock1", 0);
        intLock2 = PlayerPrefs.GetInt("intLock2", 0);
        intLock3 = PlayerPrefs.GetInt("intLock3", 0);
        intLock4 = PlayerPrefs.GetInt("intLock4", 0);
        intLock5 = PlayerPrefs.GetInt("intLock5", 0);
        flameCheck = PlayerPrefs.GetInt("flameCheck", 0);
        creditsCheck = PlayerPrefs.GetInt("creditsCheck", 0);

        // A missing key reads as 0, so a first run starts with no passwords counted.
        progress = PlayerPrefs.GetInt("progress");

        // Each saved checkpoint reopens its own part, independently of the progress value.
        if (checkpoint1 == 1)
        {
            partOne_Checkpoint = true;
            partOneButton.interactable = true;
            
        }

        if (checkpoint2 == 1)
        {
            partTwo_Checkpoint = true;
            partTwoButton.interactable = true;
        }

        if (checkpoint3 == 1)
        {
            partThree_Checkpoint = true;
            partThreeButton.interactable = true;
        }

        if (checkpoint4 == 1)
        {
            partFour_Checkpoint = true;
            partFourButton.interactable = true;
        }

        if (checkpoint5 == 1)
        {
            partFive_Checkpoint = true;
            partFiveButton.SetActive(true);
        }

        // Only 1 shows the flame and only 0 hides it. Any other stored value leaves the object as
        // the scene placed it.
        if (flameCheck == 1)
        {
            candleFlame.SetActive(true);
        }

        if (flameCheck == 0)
        {
            candleFlame.SetActive(false);
        }

        if (creditsCheck == 1)
        {
            credits.SetActive(true);
        }


        // Restoring the locks stops already accepted passwords from counting again after a scene
        // reload.
        if (intLock1 == 1)
        {
            lock1 = true;
        }
        if (intLock2 == 1)
        {
            lock2 = true;
        }

        if (intLock3 == 1)
        {
            lock3 = true;
        }
        if (intLock4 == 1)
        {
            lock4 = true;
        }

        if (intLock5 == 1)
        {
            lock5 = true;
        }


        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Runs after CodeHandler on every end-of-edit. Both length branches are empty, so whatever was
    /// typed, the field ends up cleared.
    /// </summary>
    void LockInput(InputField input)
    {

        if (input.text.Length > 0)
            
        {

        }

        else if (input.text.Length == 0)
        {
            
        }
        Clear();
    }

    void Clear()
    {
        stringField.text = string.Empty;
    }

    /// <summary>
    /// The five password blocks are separate ifs, not else-ifs, so one entry is tested against all
    /// of them. Each block also requires its lock to be unset, so typing an accepted password again
    /// does nothing.
    /// </summary>
    void CodeHandler()
    {
        inputString = stringField.text;

       
        if (inputString == Password1 && (lock1 == false))
        {
            FindObjectOfType<AudioManager>().Play("Unlock");
            progress += 1;
            progressUnlock();
            lock1 = true;
            PlayerPrefs.SetInt("intLock1", 1);

            PlayerPrefs.SetInt("progress", progress);

            // The checkpoint follows the count, not the password. For example, entering Password3
            // first makes progress 1 and saves checkpoint1, which opens part one. A count above 5
            // saves no checkpoint.
            if (progress == 1)
            {
                PlayerPrefs.SetInt("checkpoint1", 1);
            }
            else if (progress == 2)
            {
                PlayerPrefs.SetInt("checkpoint2", 1);
            }
            else if (progress == 3)
            {
                PlayerPrefs.SetInt("checkpoint3", 1);
            }
            else if (progress == 4)
            {
                PlayerPrefs.SetInt("checkpoint4", 1);
            }
            else if (progress == 5)
            {
                PlayerPrefs.SetInt("checkpoint5", 1);
            }
            Clear();

        }

        // If Password2 holds the same text as Password1, a single entry passes both blocks and
        // progress rises by 2.
        if (inputString == Password2 && (lock2 == false))
        {
            FindObjectOfType<AudioManager>().Play("Unlock");
            progress += 1;
            progressUnlock();
            lock2 = true;
            PlayerPrefs.SetInt("intLock2", 1);

            PlayerPrefs.SetInt("progress", progress);

            if (progress == 1)
            {
                PlayerPrefs.SetInt("checkpoint1", 1);
            }
            else if (progress == 2)
            {
                PlayerPrefs.SetInt("checkpoint2", 1);
            }
            else if (progress == 3)
            {
                PlayerPrefs.SetInt("checkpoint3", 1);
            }
            else if (progress == 4)
            {
                PlayerPrefs.SetInt("checkpoint4", 1);
            }
            else if (progress == 5)
            {
                PlayerPrefs.SetInt("checkpoint5", 1);
            }
            Clear();

        }

        if (inputString == Password3 && (lock3 == false))
        {
            FindObjectOfType<AudioManager>().Play("Unlock");
            progress += 1;
            progressUnlock();
            PlayerPrefs.SetInt("intLock3", 1);

            PlayerPrefs.SetInt("progress", progress);
            lock3 = true;

            if (progress == 1)
            {
                PlayerPrefs.SetInt("checkpoint1", 1);
            }
            else if (progress == 2)
            {
                PlayerPrefs.SetInt("checkpoint2", 1);
            }
            else if (progress == 3)
            {
                PlayerPrefs.SetInt("checkpoint3", 1);
            }
            else if (progress == 4)
            {
                PlayerPrefs.SetInt("checkpoint4", 1);
            }
            else if (progress == 5)
            {
                PlayerPrefs.SetInt("checkpoint5", 1);
            }
            Clear();

        }

        if (inputString == Password4 && (lock4 == false))
        {
            FindObjectOfType<AudioManager>().Play("Unlock");
            progress += 1;
            progressUnlock();
            lock4 = true;
            PlayerPrefs.SetInt("intLock4", 1);

            PlayerPrefs.SetInt("progress", progress);

            if (progress == 1)
            {
                PlayerPrefs.SetInt("checkpoint1", 1);
            }
            else if (progress == 2)
            {
                PlayerPrefs.SetInt("checkpoint2", 1);
            }
            else if (progress == 3)
            {
                PlayerPrefs.SetInt("checkpoint3", 1);
            }
            else if (progress == 4)
            {
                PlayerPrefs.SetInt("checkpoint4", 1);
            }
            else if (progress == 5)
            {
                PlayerPrefs.SetInt("checkpoint5", 1);
            }
            Clear();

        }

        if (inputString == Password5 && (lock5 == false))
        {
            FindObjectOfType<AudioManager>().Play("Unlock");
            progress += 1;
            progressUnlock();
            lock5 = true;
            PlayerPrefs.SetInt("intLock5", 1);

            PlayerPrefs.SetInt("progress", progress);

            if (progress == 1)
            {
                PlayerPrefs.SetInt("checkpoint1", 1);
            }
            else if (progress == 2)
            {
                PlayerPrefs.SetInt("checkpoint2", 1);
            }
            else if (progress == 3)
            {
                PlayerPrefs.SetInt("checkpoint3", 1);
            }
            else if (progress == 4)
            {
                PlayerPrefs.SetInt("checkpoint4", 1);
            }
            else if (progress == 5)
            {
                PlayerPrefs.SetInt("checkpoint5", 1);
            }
            Clear();

        }


        // Writes every key to its unlocked value and sets the live fields to match, so the menu
        // changes at once instead of waiting for the next Awake. flameCheck is not touched.
        if (inputString == "ENENE")
        {
            FindObjectOfType<AudioManager>().Play("Reset");
            PlayerPrefs.SetInt("checkpoint1", 1);
            PlayerPrefs.SetInt("checkpoint2", 1);
            PlayerPrefs.SetInt("checkpoint3", 1);
            PlayerPrefs.SetInt("checkpoint4", 1);
            PlayerPrefs.SetInt("checkpoint5", 1);
            PlayerPrefs.SetInt("creditsCheck", 1);
            //progress bar
            PlayerPrefs.SetInt("progress",5);
            //lock bool
            PlayerPrefs.SetInt("intLock1", 1);
            PlayerPrefs.SetInt("intLock2", 1);
            PlayerPrefs.SetInt("intLock3", 1);
            PlayerPrefs.SetInt("intLock4", 1);
            PlayerPrefs.SetInt("intLock5", 1);

            // Read back from PlayerPrefs, which gives 5. With all five locks set, no later
            // password can add to it.
            progress = PlayerPrefs.GetInt("progress");
            partOne_Checkpoint = true;
            partTwo_Checkpoint = true;
            partThree_Checkpoint = true;
            partFour_Checkpoint = true;
            partFive_Checkpoint = true;
            lock1 = true;
            lock2 = true;
            lock3 = true;
            lock4 = true;
            lock5 = true;

            partOneButton.interactable = true;
            partTwoButton.interactable = true;
            partThreeButton.interactable = true;
            partFourButton.interactable = true;
            partFiveButton.SetActive(true);
            credits.SetActive(true);
            Clear();
        }

        // Mirrors the block above with every value set to 0, including creditsCheck. flameCheck
        // stays as saved, so the candle keeps its current state.
        if (inputString == "RESET")
        {
            FindObjectOfType<AudioManager>().Play("Reset");
            PlayerPrefs.SetInt("checkpoint1", 0);
            PlayerPrefs.SetInt("checkpoint2", 0);
            PlayerPrefs.SetInt("checkpoint3", 0);
            PlayerPrefs.SetInt("checkpoint4", 0);
            PlayerPrefs.SetInt("checkpoint5", 0);
            PlayerPrefs.SetInt("creditsCheck", 0);
            PlayerPrefs.SetInt("progress",0 );
            PlayerPrefs.SetInt("intLock1", 0);
            PlayerPrefs.SetInt("intLock2", 0);
            PlayerPrefs.SetInt("intLock3", 0);
            PlayerPrefs.SetInt("intLock4", 0);
            PlayerPrefs.SetInt("intLock5", 0);

            // lock bool reset
            progress = PlayerPrefs.GetInt("progress");
            partOne_Checkpoint = false;
            partTwo_Checkpoint = false;
            partThree_Checkpoint = false;
            partFour_Checkpoint = false;
            partFive_Checkpoint = false;
            lock1 = false;
            lock2 = false;
            lock3 = false;
            lock4 = false;
            lock5 = false;

            partOneButton.interactable = false;
            partTwoButton.interactable = false;
            partThreeButton.interactable = false;
            partFourButton.interactable = false;
            partFiveButton.SetActive(false);
            credits.SetActive(false);
            Clear();
        }

    }
    /// <summary>
    /// Maps the new count to one part: 1 opens part one, and so on up to 5, which shows part five.
    /// Other values change nothing, so this must run after progress is incremented.
    /// </summary>
    void progressUnlock()
    {
        if (progress == 1)
        {
            partOneButton.interactable = true;
            partOne_Checkpoint = true;
        }
        else if (progress == 2)
        {
            partTwoButton.interactable = true;
            partTwo_Checkpoint = true;
        }
        else if (progress == 3)
        {
            partThreeButton.interactable = true;
            partThree_Checkpoint = true;
        }
        else if (progress == 4)
        {
            partFourButton.interactable = true;
            partFour_Checkpoint = true;
        }
        else if (progress == 5)
        {
            partFiveButton.SetActive(true);
            partFive_Checkpoint = true;
        }
    }

    /// <summary>
    /// Logs the five loaded checkpoint values and then the current progress, in that order.
    /// </summary>
    void debug()
    {
        Debug.Log(checkpoint1);
        Debug.Log(checkpoint2);
        Debug.Log(checkpoint3);
        Debug.Log(checkpoint4);
        Debug.Log(checkpoint5);
        Debug.Log(progress);
    }

    /// <summary>
    /// Only the five parts are locked here. The credits object and the candle are left to Awake's
    /// saved-key checks.
    /// </summary>
    void startup()
    {
        partOneButton.interactable = false;
        partTwoButton.interactable = false;
        partThreeButton.interactable = false;
        partFourButton.interactable = false;
        partFiveButton.SetActive(false);
    }
}
