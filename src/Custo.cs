/*
 * Runs a customization menu screen. ShowMen keeps exactly one panel active through CurrentMenu.
 * OpenMenu opens an item's panel only if its prix.pri fits the "slip" balance, which experience
 * also stores. Achat and Debloque take the price off experience.med and mark a name as bought in
 * PlayerPrefs.
 */
using UnityEngine.UI;
using UnityEngine;

public class Custo : MonoBehaviour
{
    public GameObject CurrentMenu;
    public bool iscusto;
    public GameObject stat;
	public Image ima;

	

	public void Start()
    {
		stat = GameObject.Find("stat");
		ShowMen(CurrentMenu);
    }
	public void Update()
	{
		// Polled every frame, so a button call to Iscusto takes effect on the next frame.
		if (iscusto==true)
		{
			GameObject.Find("coupe").GetComponent<Button>().enabled=true;
		}
		else
		{
						GameObject.Find("coupe").GetComponent<Button>().enabled=false;

		}
	}

    public void ShowMen(GameObject menu)
    {
        // On the first call from Start, CurrentMenu is both the old and new menu, so it is hidden
        // and then shown again.
        if (CurrentMenu != null)
        {
            CurrentMenu.SetActive(false);
        }

        CurrentMenu = menu;
        CurrentMenu.SetActive(true);
    }

    public void Iscusto(bool seul)
    {
        iscusto = seul;
    }

    public void CloseMenu(GameObject menu)
    {
        menu.SetActive(false);
    }
	public void OpenMenu(GameObject menu)
	{
		
		// If the price exceeds the stored balance, the ima object is shown instead; an equal price
		// is allowed.
		if (menu.gameObject.GetComponent<prix>().pri>PlayerPrefs.GetInt("slip"))
		{
			ima.gameObject.SetActive(true);
		}
		else
		{
			menu.SetActive(true);
		}
	}
    public void Achat(int prix)
    {
        // experience.Update writes med back to "slip" every frame, so this deduction persists.
        stat.GetComponent<experience>().med -= prix;
    }
    public void Debloque(string nomperso)
    {
        PlayerPrefs.SetString(nomperso,"achete");
    }
	
}
