using UnityEngine;

/// <summary>
/// A transport job from one city to another.
/// </summary>
public class JobData
{
	/// <summary>
	/// The states of a job.
	/// </summary>
	public enum JobState
	{
		NONE,
		ACCEPTED
	}

	/// <summary>
	/// The city where the cargo is picked up.
	/// </summary>
	public CityData startCity;

	/// <summary>
	/// The city where the cargo is delivered.
	/// </summary>
	public CityData targetCity;

	/// <summary>
	/// The cargo.
	/// </summary>
	public CargoData cargo;

	/// <summary>
	/// The reward for the job.
	/// </summary>
	public float reward;

	/// <summary>
	/// How far the job has come.
	/// </summary>
	public float progress;

	/// <summary>
	/// The level of the job.
	/// </summary>
	public int level;

	/// <summary>
	/// The state of the job.
	/// </summary>
	public JobData.JobState state;

	/// <summary>
	/// The time given for the job.
	/// </summary>
	public float timeLimit;

	/// <summary>
	/// The bonus for the job.
	/// </summary>
	public int bonus;

	/// <summary>
	/// The penalty for the job.
	/// </summary>
	public int penalty;

	/// <summary>
	/// The distance of the job.
	/// </summary>
	public float distance;

	/// <summary>
	/// Creates a job.
	/// </summary>
	public JobData(CityData startCity, CityData targetCity, CargoData cargo, float reward, float progress, int level, JobData.JobState state, float timeLimit, int bonus, int penalty, float distance)
	{
		this.startCity = startCity;
		this.targetCity = targetCity;
		this.cargo = cargo;
		this.reward = reward;
		this.progress = progress;
		this.level = level;
		this.state = state;
		this.timeLimit = timeLimit;
		this.bonus = bonus;
		this.penalty = penalty;
		this.distance = distance;
	}

	/// <summary>
	/// Accepts the job.
	/// </summary>
	public void AcceptJob()
	{
		this.state = JobData.JobState.ACCEPTED;
		Debug.Log("JobData::AcceptJob() -> " + this.startCity.name + " to " + this.targetCity.name + " with " + this.cargo.name);
	}
}
