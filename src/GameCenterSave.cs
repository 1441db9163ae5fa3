/// <summary>
/// The Game Center cloud save; loading first keeps the server's text in Fetched_Data, then loads
/// that text.
/// </summary>
public class GameCenterSave : Merged_Save {
	public static GameCenterSave Instance = new GameCenterSave();

	public string Fetched_Data;

	protected override SavedGamesServer Server { get { return SavedGamesServer.GameCenter; } }

	public void Fetch()
	{
		Fetched_Data = Server.Read(Save_Name);
	}

	public override void Merged_Data_Load()
	{
		Fetch();
		Data_Load(Fetched_Data);
	}
}
