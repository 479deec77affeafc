namespace TorviVia.NaturalLanguage {
	public static class FloatExtensions {
		/// <summary>
		/// Linear: fromMin gives toMin, fromMax gives toMax, and values outside keep the same slope.
		/// </summary>
		public static float MapToRange(this float value, float fromMin, float fromMax, float toMin, float toMax){
			return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
		}
	}
}
