namespace MetWeather
{
	/// <summary>
	/// The U.S. Radar Loop: Form3 over the national frames that LoadNationalImage saves in data\US,
	/// without the local zoom region.
	/// </summary>
	public class Form6 : Form3
	{
		public Form6() : base("\\US", "U.S. Radar Loop", "U.S. Radar Loop Image")
		{
			markRegion = false;
		}
	}
}
