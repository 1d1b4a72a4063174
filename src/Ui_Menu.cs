/*
 * Wraps a menu panel whose "IsOpen" animator bool opens and closes it. Input is accepted only
 * while the animator's base layer is in the "open" state.
 */
using UnityEngine;

public class Ui_Menu : MonoBehaviour
{
	private Animator anim;
	private CanvasGroup canvas_group;

	public bool IsOpen
	{
		get{
			return anim.GetBool("IsOpen");
		}
		set{
			anim.SetBool("IsOpen",value);
		}
	}

	public void Awake(){
		anim=GetComponent<Animator>();
		canvas_group=GetComponent<CanvasGroup>();

		RectTransform rect=GetComponent<RectTransform>();
		// Zero offsets stretch the panel to fill its parent anchors.
		rect.offsetMin = new Vector2 (0, 0);
		rect.offsetMax = new Vector2 (0, 0);
	}
	public void Update()
	{
		
		// Keeps clicks from reaching the panel while it animates or sits closed.
		if(!anim.GetCurrentAnimatorStateInfo(0).IsName("open"))
		{
			canvas_group.interactable=false;
			canvas_group.blocksRaycasts=false;
		}
		else
		{
			canvas_group.interactable=true;
			canvas_group.blocksRaycasts=true;
		}
	}
}
