/// <summary>
/// Stages are numbered from Launch = 1 to Test = 7, so zero matches none.
/// </summary>
public enum GameStage
{
	Launch = 1,
	Login,
	CharacterCreation,
	City,
	Guild,
	Dungeon,
	Test
}
