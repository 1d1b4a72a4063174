/*
 * Appends each entry of leadbordsol to this object's Text, one line per position, once at start.
 */
using UnityEngine;
using UnityEngine.UI;
public class affscoresol : MonoBehaviour
{
	
	// Use this for initialization
	void Start () 
	{   
		
		for (int i = 0; i < leadbordsol.lenght; i++) 
		{
			Text textscore=this.GetComponent<Text>();
			textscore.text=textscore.text+leadbordsol.GetPosition(i)+"\n";
			
		}
		
	}
}
