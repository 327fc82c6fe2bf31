using System.Collections.Generic;

/// <summary>
/// A kind of cargo a job carries. CARGOS is the table of all cargos.
/// </summary>
public class CargoData
{
	/// <summary>
	/// The ID of the cargo.
	/// </summary>
	public readonly int ID;

	/// <summary>
	/// The key name of the cargo.
	/// </summary>
	public readonly string name;

	/// <summary>
	/// All cargos by ID.
	/// </summary>
	public static readonly Dictionary<int, CargoData> CARGOS = new Dictionary<int, CargoData>
	{
		{ 0, new CargoData(0, "Wood") },
		{ 1, new CargoData(1, "Steel") },
		{ 2, new CargoData(2, "Food") }
	};

	/// <summary>
	/// Creates a row of the table.
	/// </summary>
	private CargoData(int id, string name)
	{
		this.ID = id;
		this.name = name;
	}

	/// <summary>
	/// Gets the cargo with the given ID.
	/// </summary>
	/// <param name="id">The ID.</param>
	/// <returns>The cargo, or null when there is none.</returns>
	public static CargoData Get(int id)
	{
		CargoData cargo;
		CargoData.CARGOS.TryGetValue(id, out cargo);
		return cargo;
	}
}
