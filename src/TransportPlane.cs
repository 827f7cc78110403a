/// <summary>
/// One plane of the hangar, known by the number of passengers it carries.
/// </summary>
public class TransportPlane
{
	private int passengersNumber;

	public TransportPlane (int passengers)
	{
		passengersNumber = passengers;
	}

	public int GetPassengersNumber ()
	{
		return passengersNumber;
	}
}
