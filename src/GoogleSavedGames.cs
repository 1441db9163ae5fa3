/// <summary>
/// The Google Play cloud save, with the base class's save and load unchanged.
/// </summary>
public class GoogleSavedGames : Merged_Save {
	public static GoogleSavedGames Instance = new GoogleSavedGames();

	protected override SavedGamesServer Server { get { return SavedGamesServer.GooglePlay; } }
}
