/*
 * Routes menu clicks by the name of the assigned Button's GameObject. A part or credits button
 * plays UI2, calls SceneSwitchSoundOff and loads its scene two seconds later. ExitButton loads the
 * main menu scene at once, with no UI2 sound. Invoke looks up the load methods by their string
 * names, so renaming one breaks its button without any compile error. A name that matches no
 * branch does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuButtonScript : MonoBehaviour
{
    public Button Button;
    void Start()
    {
       
    }

    void Update()
    {
         
    }

    public void TriggerButton()
    {
        
       
        if (Button.name == "partOneButton")
        {
            FindObjectOfType<AudioManager>().Play("UI2");
            FindObjectOfType<AudioManager>().SceneSwitchSoundOff();
            // The sound starts first and the load follows after the delay. LoadSceneMode.Single
            // then replaces all loaded scenes.
            Invoke("loadPart1", 2f);

        }
        else if (Button.name == "partTwoButton")
        {
            FindObjectOfType<AudioManager>().Play("UI2");
            FindObjectOfType<AudioManager>().SceneSwitchSoundOff();
            Invoke("loadPart2", 2f);
        }
        else if (Button.name == "partThreeButton")
        {
            FindObjectOfType<AudioManager>().Play("UI2");
            FindObjectOfType<AudioManager>().SceneSwitchSoundOff();
            Invoke("loadPart3", 2f);
        }
        else if (Button.name == "partFourButton")
        {
            FindObjectOfType<AudioManager>().Play("UI2");
            FindObjectOfType<AudioManager>().SceneSwitchSoundOff();
            Invoke("loadPart4", 2f);
        }
        else if (Button.name == "partFiveButton")
        {
            FindObjectOfType<AudioManager>().Play("UI2");
            FindObjectOfType<AudioManager>().SceneSwitchSoundOff();
            Invoke("loadPart5", 2f);
        }

        else if (Button.name == "creditsButton")
        {
            FindObjectOfType<AudioManager>().Play("UI2");
            FindObjectOfType<AudioManager>().SceneSwitchSoundOff();
            Invoke("loadCredits", 2f);
        }
        else if (Button.name == "ExitButton")
        {
            FindObjectOfType<AudioManager>().SceneSwitchSoundOff();
            SceneManager.LoadSceneAsync("Main - Menu", LoadSceneMode.Single);

        }
    }

    void loadPart1()
    {
        SceneManager.LoadSceneAsync("Part One", LoadSceneMode.Single);
    }

    void loadPart2()
    {
        SceneManager.LoadSceneAsync("Part Two", LoadSceneMode.Single);
    }


    void loadPart3()
    {
        // Saved before the load so that InputHandler shows the candle flame on its next Awake.
        PlayerPrefs.SetInt("flameCheck", 1);
        SceneManager.LoadSceneAsync("Part Three", LoadSceneMode.Single);
    }

    void loadPart4()
    {
        
        SceneManager.LoadSceneAsync("Part Four", LoadSceneMode.Single);

    }
    void loadPart5()
    {
        SceneManager.LoadSceneAsync("Part Five", LoadSceneMode.Single);
    }

    void loadCredits()
    {
        SceneManager.LoadSceneAsync("Credits", LoadSceneMode.Single);
    }
}
