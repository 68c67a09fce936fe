/*
 * Defines the game's immediate-mode dialogs as plain classes rather than components, so nothing is
 * drawn unless an owner calls their OnGUI from its own. The exit and restart dialogs load a
 * texture and two button skins from Resources, Show and Hide toggle isShown, and OnGUI draws the
 * texture and raises an event when a button is pressed. The remaining classes only hold an isShown
 * flag or event declarations for their owners.
 */
using UnityEngine;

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
		// The rect is computed once here, from the screen size at construction; for example, if
		// getX of the texture width is 400 on an 800-wide screen, x is 400 - 200 = 200 and the
		// dialog spans 200 to 600.
		rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2,Screen.height/2 - Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public delegate void OnClickEvent();
	/// <summary>
	/// Both events are raised directly on a click, so the owner subscribes to them before calling
	/// Show.
	/// </summary>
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
			// GUI.skin is swapped before each button so each draws with its own skin.
			GUI.skin = button_yes;
			// Both buttons are placed at fixed values passed through Utils.getX and getY, and are
			// sized from the Yes skin's active background.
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

public class ConfirmationRestartDialog
{
	GUISkin button_yes;
	GUISkin button_no;
	Texture2D dialog;
	public bool isShown=false;
	Rect rect;
	
	/// <summary>
	/// Loads its own dialog texture but the same Yes and No skins as the exit dialog.
	/// </summary>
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
			// Same layout as the exit dialog, except that the No button sits at 423 rather than
			// 430.
			if(GUI.Button(new Rect(Utils.getX(423),Utils.getY(310),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),""))
			{
				Restart_Button_No_OnClick();
			}
		}
	}
}

/// <summary>
/// The rate prompt of the main menu, drawn like ConfirmationExitDialog: the owner calls OnGUI from
/// its own OnGUI while it is shown.
/// </summary>
public class RateUsDialog
{
	GUISkin button_sure;
	GUISkin button_later;
	Texture2D dialog;
	public bool isShown=false;
	Rect rect;

	public RateUsDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_RateUs",typeof(Texture2D));
		button_sure = (GUISkin)Resources.Load("GUISkins/Main Menu/Button_Sure",typeof(GUISkin));
		button_later = (GUISkin)Resources.Load("GUISkins/Main Menu/Button_Later",typeof(GUISkin));
		rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2,Screen.height/2 - Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public delegate void OnClickEvent();
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;

	/// <summary>
	/// There is no Show method; the owner sets isShown directly.
	/// </summary>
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
			GUI.skin = button_sure;
			// Unlike the confirmation dialogs, each button here is sized from its own skin's
			// active background.
			if(GUI.Button(new Rect(Utils.getX(240),Utils.getY(310),Utils.getX(button_sure.button.active.background.width),Utils.getY(button_sure.button.active.background.height)),""))
			{
				RateUs_Button_Sure_OnClick();
			}
			GUI.skin = button_later;
			if(GUI.Button(new Rect(Utils.getX(430),Utils.getY(310),Utils.getX(button_later.button.active.background.width),Utils.getY(button_later.button.active.background.height)),""))
			{
				RateUs_Button_Later_OnClick();
			}
		}
	}
}

/// <summary>
/// The level's end result; the game shows its own game-over objects, so this only keeps whether it
/// is shown and the events its owner subscribes to.
/// </summary>
public class GameOverDialog
{
	public bool isShown=false;

	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	public event OnClickEvent leaderboard;

	public void Show(int val)
	{
		isShown = true;
	}

	public void Hide()
	{
		isShown = false;
	}
}

public class UnlockCarDialog
{
	public bool isShown=false;

	public void Hide()
	{
		isShown = false;
	}
}

public class GamePauseDialog
{
}

public class GameGUI
{
	public delegate void OnClickEvent();
	public event OnClickEvent MainMenu_Button_Pause_OnClick;
}

public class control_help
{
	public delegate void OnClickEvent();
	public event OnClickEvent button_k;
}
