using UnityEngine;

/// <summary>
/// A GUI-drawn exit prompt; it is not a MonoBehaviour, so the owner must call OnGUI from its own
/// OnGUI every frame.
/// </summary>
public class ConfirmationExitDialog
{
	GUISkin button_yes;
	GUISkin button_no;
	Texture2D dialog;
	public bool isShown=false;
	Rect rect;

	public ConfirmationExitDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Exit",typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No",typeof(GUISkin));
		// Centred on screen at the texture's size scaled through Utils.getX and Utils.getY.
		rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2,Screen.height/2 - Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public delegate void OnClickEvent();
	public event OnClickEvent Exit_Button_Yes_OnClick;
	public event OnClickEvent Exit_Button_No_OnClick;

	public void Show()
	{
		isShown = true;
	}

	public void Hide()
	{
		isShown = false;
	}

	public void OnGUI()
	{
		GUI.depth = 1;
		if(isShown)
		{
			GUI.DrawTexture(rect,dialog);
			GUI.skin = button_yes;
			// Both buttons take their size from the Yes skin's active background, so the two skins
			// need backgrounds of the same size.
			if(GUI.Button(new Rect(Utils.getX(240),Utils.getY(310),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),""))
			{	Exit_Button_Yes_OnClick();
			}
			GUI.skin = button_no;
			if(GUI.Button(new Rect(Utils.getX(430),Utils.getY(310),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),""))
			{
				Exit_Button_No_OnClick();
			}
		}
	}
}

/// <summary>
/// Same layout as ConfirmationExitDialog except the restart texture and a No button at x 423
/// instead of 430.
/// </summary>
public class ConfirmationRestartDialog
{
	GUISkin button_yes;
	GUISkin button_no;
	Texture2D dialog;
	public bool isShown=false;
	Rect rect;
	
	public ConfirmationRestartDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Restart",typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No",typeof(GUISkin));
		rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2,Screen.height/2 - Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
	}
	
	public delegate void OnClickEvent();
	public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;
		
	public void Show()
	{
		isShown = true;
	}
	
	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{
		GUI.depth = 1;
		if(isShown)
		{
			GUI.DrawTexture(rect,dialog);
			GUI.skin = button_yes;
			if(GUI.Button(new Rect(Utils.getX(240),Utils.getY(310),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),""))
			{	Restart_Button_Yes_OnClick();
			}
			GUI.skin = button_no;
			if(GUI.Button(new Rect(Utils.getX(423),Utils.getY(310),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),""))
			{
				Restart_Button_No_OnClick();
			}
		}
	}
}
