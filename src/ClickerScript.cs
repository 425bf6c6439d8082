using UnityEngine;

public class ClickerScript : MonoBehaviour {
    
    public void Clicked(string button)
    {
        // The number from the sixth character of the button name, so "Level3" gives 3; loads
        // only if unlocked.
        if (PlayerPrefs.GetInt("LevelSelector", 1) >= int.Parse(button.Substring(5)))
        {
            print(PlayerPrefs.GetInt("LevelSelector", 1));
            print(int.Parse(button.Substring(5)));
            PlayerPrefs.SetString("LevelNow", button);
            Application.LoadLevel(button);
        }
    }
}
