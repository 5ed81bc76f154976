using System;

/// <summary>
/// Starts the game on the menu scene and reads one command a line until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while((line = Console.ReadLine()) != null && Host.Run(line))
		{
		}
	}
}
