/// <summary>
/// The menu MenuManager opens, as an index into MenuManager.AllMenus.
/// </summary>
public enum Menu {
	MainMenu = 0,
	LevelSelection = 1
}
