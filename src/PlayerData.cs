/// <summary>
/// Holds the slot numbers of the ring maker.
/// </summary>
public class PlayerData
{
	/// <summary>
	/// The five ring slots (selected_icon_1..5); MAX is their count.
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
