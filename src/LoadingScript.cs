/*
 * Loading panel whose two fill images grow with scaled time; once the first is nearly full it
 * requests the gameplay scene through Methods.loadScene(1).
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {

    public GameObject Image1;
    public GameObject Image2;

    public int loadDelay = 2;

    void Start()
    {
        Image1.GetComponent<Image>().fillAmount = 0;
        Image2.GetComponent<Image>().fillAmount = 0;
    }

    void Update()
    {
        Image1.GetComponent<Image>().fillAmount += Time.deltaTime;
        Image2.GetComponent<Image>().fillAmount += Time.deltaTime;

        // fillAmount is capped at 1, so this passes after roughly one second of scaled time.
        if (Image1.GetComponent<Image>().fillAmount > 0.999f)
        {
            loadGameplayScene();
        }
    }

    public void open()
    {
        this.gameObject.SetActive(true);
    }

    public void close()
    {
        this.gameObject.SetActive(false);
    }

    public void loadGameplayScene()
    {
        Methods.loadScene(1);
    }
}
