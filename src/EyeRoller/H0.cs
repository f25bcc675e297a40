namespace EyeRoller
{
	/// <summary>
	/// The type of G0.Kind, which nothing reads.
	/// </summary>
	internal enum H0
	{
	}
}
