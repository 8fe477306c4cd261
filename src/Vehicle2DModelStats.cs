/// <summary>
/// The model stats of a Vehicle2D, made with it.
/// </summary>
public class Vehicle2DModelStats
{
	public readonly Vehicle2D vehicle;

	public Vehicle2DModelStats(Vehicle2D vehicle)
	{
		this.vehicle = vehicle;
	}
}
