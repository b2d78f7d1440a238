public static class DefaultValues
{
	// Base stats of a car; AssetBody's stats (0..1) raise them as PowersPanel shows.
	public static class RacingCar
	{
		public const float maxSpeed = 20f;
		public const float acceleration = 4f;
		public const float steerSpeed = 60f;
	}
}
