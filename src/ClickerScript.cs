using UnityEngine;

public class ClickerScript : MonoBehaviour {
    
    public void Clicked(string button)
    {
        // The sixth character of the button name is read as a digit, so "Level3" gives 3; loads
        // only if unlocked.
        if (PlayerPrefs.GetInt("LevelSelector", 1) >= button[5]-48)
        {
            print(PlayerPrefs.GetInt("LevelSelector", 1));
            print(button[5]-48);
            PlayerPrefs.SetString("LevelNow", button);
            Application.LoadLevel(button);
        }
    }
}
