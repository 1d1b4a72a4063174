/*
 * Gives UI events one-call actions: load a scene by name, store a selection index under a
 * PlayerPrefs key, destroy an object, or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class changescene : MonoBehaviour
{
    /// <summary>
    /// The name must match a scene in the build, or loading fails.
    /// </summary>
    public void adeline(string a)
    {
        SceneManager.LoadScene(a);
    }
    public void SeChange(int colo)
    {
        PlayerPrefs.SetInt("tenu", colo);
    }
	public void Coupe(int cou)
	{
		PlayerPrefs.SetInt("couleur", cou);
	}
    public void choicou(int coupa)
    {
        // coupe.Update polls this key and swaps the visible mesh when it changes.
        PlayerPrefs.SetInt("coupe", coupa);
    }
		
    public void destruction(GameObject ob)
    {
		Destroy (ob);
    }
	public void choisalle(int cou)
	{
		PlayerPrefs.SetInt("salle", cou);
	}
    public void choiperso(int perso)
    {
        PlayerPrefs.SetInt("mob", perso);
    }
	public void choidefi(int defi)
	{
		PlayerPrefs.SetInt("Defi", defi);
	}
	public void quitter()
	{
		Application.Quit ();
	}
}
