/*
 * Appends each leadboardtrampo position to this Text on its own line when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class affscoretrampo : MonoBehaviour
{ 
	// Use this for initialization
	void Start () 
	{  
		for (int i = 0; i < leadboardtrampo.lenght; i++) 
		{
			Text textscore=this.GetComponent<Text>();
			textscore.text=textscore.text+leadboardtrampo.GetPosition(i)+"\n";
			
		}
		
	}
}
