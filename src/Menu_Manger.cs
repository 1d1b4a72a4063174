/*
 * Keeps a single Ui_Menu open at a time by closing the current one and setting IsOpen on the new
 * one; Start opens the initially assigned menu.
 */
using UnityEngine;

public class Menu_Manger : MonoBehaviour
{
    public Ui_Menu CurrentMenu;

    public void Start ()
    {
        ShowMenu(CurrentMenu);
    }
	public void ShowMenu(Ui_Menu menu)
    {
        if (CurrentMenu!=null)
        {
            CurrentMenu.IsOpen=false;
        }
        CurrentMenu = menu;
        CurrentMenu.IsOpen=true;

    }

}
