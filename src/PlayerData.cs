/// <summary>
/// Player data kinds shared by the screens.
/// </summary>
public class PlayerData
{
	/// <summary>
	/// The five ring slots of the ring maker (selected_icon_1..5).
	/// </summary>
	public enum SLOT
	{
		FIRST = 0,
		SECOND,
		THIRD,
		FOURTH,
		FIFTH,
		MAX
	}
}
