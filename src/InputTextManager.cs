/*
 * Shows a one-line name field in Unity's immediate-mode GUI, picks its font by screen height and
 * filters which characters it keeps. The text is stored in PlayerPrefs under "PlayerName" and in
 * gameManager's PlayerName. Start seeds the field from gameManager and sets the fonts. OnGUI can
 * run several times per frame, and each pass filters, draws and saves.
 */
using UnityEngine;
using System.Text;

public class InputTextManager : MonoBehaviour {

	public GUISkin myskin;
	public bool numberOnly, stringOnly, numberorStringOnly;
	public System.Text.StringBuilder textFieldTemp;
	public Rect Pos;
	public int maxLetter;
	public string textFieldValue = "";

	public static InputTextManager instance;

	public Font ipadFont;
	public Font ipodFont;
	public Font ipad3Font;

	public void Start ()
	{
		textFieldValue = gameManager.instance.PlayerName;

		// A height of 320, or any height below 480, keeps the skin's own fonts. Heights from 480
		// to 720 share ipodFont.
		if(Screen.height!= 320)
		{
			if(Screen.height >= 480 && Screen.height <= 600)
			{
				myskin.font = ipodFont;
				myskin.textField.font = ipodFont;
			}
			else
				if(Screen.height > 600 && Screen.height <= 720)
				{
					myskin.font = ipodFont;
					myskin.textField.font = ipodFont;
				}
				else
					if(Screen.height > 720 && Screen.height <= 1000) 
				{
						myskin.font = ipadFont;
						myskin.textField.font = ipadFont;
					}
					else
						if(Screen.height > 1000) 
					{
						myskin.font = ipad3Font;
						myskin.textField.font = ipad3Font;
						myskin.label.font = ipad3Font;
					}
		}

		instance = this;
	}
	public void OnGUI ()
	{
		GUI.skin = myskin;


		textFieldTemp=new StringBuilder();
		string tempVar = textFieldValue;
		
		// A branch that accepts a character skips the later checks, so a digit is added once even
		// when several flags are set. With no flag set, every character is dropped.
		for (int temp=0;temp<tempVar.Length;temp++)
		{
			char tempC = tempVar[temp]; 
			
			if(numberOnly)
			{
				if (char.IsDigit(tempC) )
				{
					textFieldTemp.Append(tempC);
					continue;
				}
			}
			if(stringOnly)
			{
				if (char.IsLetter(tempC) )
				{
					textFieldTemp.Append(tempC);
					continue;
				}
			}
			if(numberorStringOnly)
			{
				if (char.IsLetterOrDigit(tempC))
				{
					textFieldTemp.Append(tempC);
				}
			}
		}
		// Pos holds fractions of the screen. For example, Pos.x 0.25 on a 1024-wide screen gives x
		// 251. Filtering runs on the previous value, so a rejected character typed now is removed
		// on the next pass.
		textFieldValue =GUI.TextField(new Rect(Pos.x*Screen.width-5,Pos.y*Screen.height,Pos.width*Screen.width+10,Pos.height*Screen.height), textFieldTemp.ToString(), maxLetter,GUI.skin.textField);
		PlayerPrefs.SetString("PlayerName",textFieldValue);
		gameManager.instance.PlayerName = textFieldValue; 
	}
}
