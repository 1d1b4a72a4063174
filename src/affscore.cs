/*
 * Downloads leaderboard scores, then appends each leaderboard position to this Text, one per line.
 */
using UnityEngine;
using UnityEngine.UI;

public class affscore : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
        leadbord.DownloadHighscores();

		for (int i = 0; i < leadbord.lenght; i++) 
		{
			Text textscore=this.GetComponent<Text>();
			textscore.text=textscore.text+leadbord.GetPosition(i)+"\n";
			
		}
		
	}
	
}
