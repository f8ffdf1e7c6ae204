/// <summary>
/// Menu-wide calls: ref_UpdateUI tells the listeners (the top bar) that balances changed, and
/// setUIScreen shows a menu screen.
/// </summary>
public static class ActionHandler {

	public delegate void UpdateUI ();
	public static event UpdateUI ref_UpdateUI;

	public static void Update_UI () {
		if (ref_UpdateUI != null) {
			ref_UpdateUI ();
		}
	}

	public static void setUIScreen (int index) {
		Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen (index);
	}
}
