using UnityEngine;

/// <summary>
/// Rates how well this device can run the game.
/// </summary>
public static class DeviceSpecs
{
	/// <summary>
	/// The performance classes of a device.
	/// </summary>
	public enum DevicePerformance
	{
		insufficient,
		low,
		medium,
		high
	}

	/// <summary>
	/// Rates this device from its memory and processor count.
	/// </summary>
	/// <returns>The performance class.</returns>
	public static DeviceSpecs.DevicePerformance GetSystemSpec()
	{
		int memory = SystemInfo.systemMemorySize;
		int cores = SystemInfo.processorCount;
		DeviceSpecs.DevicePerformance performance;
		if (memory < 1024)
		{
			performance = DeviceSpecs.DevicePerformance.insufficient;
		}
		else if (memory < 2048 || cores < 2)
		{
			performance = DeviceSpecs.DevicePerformance.low;
		}
		else if (memory < 4096)
		{
			performance = DeviceSpecs.DevicePerformance.medium;
		}
		else
		{
			performance = DeviceSpecs.DevicePerformance.high;
		}
		Debug.Log("DeviceSpecs::GetSystemSpec() -> " + memory + " MB, " + cores + " cores: " + performance);
		return performance;
	}
}
