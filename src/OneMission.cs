/// <summary>
/// One line of Resources/missions.txt: Id, Type (a Config.typeXxx code) and two options.
/// </summary>
public class OneMission {
	public int Id;
	public int Type;
	public int opt1;
	public int opt2;
	}
