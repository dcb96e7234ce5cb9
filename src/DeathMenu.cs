/*
 * End-of-run menu: hidden at Start, shown by ToggleEndMenu with score and distance, and offering a
 * scene restart or a return to the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DeathMenu : MonoBehaviour {

	public Text scoreText, distanceText;
    private float transition;
    private bool isShowned;
    public Image background;

    private void Start()
    {
        // Deactivating the object also stops Update until ToggleEndMenu turns it back on.
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (!isShowned) return;
        else
        {
            transition += Time.deltaTime;
        }
    }


    public void ToggleEndMenu(float score, float distance)
    {
        gameObject.SetActive(true);
        // Score is truncated, so 12.9 shows as 12; distance keeps one decimal, so 3.456 shows as
        // 3.5 Km.
        scoreText.text = string.Empty + ((int)score).ToString();
        distanceText.text = string.Empty + distance.ToString("F1") + " Km";
        isShowned = true;
    }

	public void Restart()
	{
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Menu()
    {
        SceneManager.UnloadScene("Main");
        SceneManager.LoadScene("Menu");
    }
}
