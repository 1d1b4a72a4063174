/*
 * Shows exactly one tutorial panel from tuto by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class commande : MonoBehaviour
{
    public GameObject[] tuto;
    public void didacton(int a)
    {
        for (int i = 0; i < tuto.Length; i++)
        {
            tuto[i].SetActive(false);
        }
        // An index outside tuto throws after all panels are already hidden.
        tuto[a].SetActive(true);
    }

}
