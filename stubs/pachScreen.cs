// Stand-in for the handheld's screen rotation library pachScreen, a device this host does not
// have. It keeps the orientation it is given and starts at Landscape; nothing on the screen turns.
namespace pachScreen
{
	public static class Orientations
	{
		public const int Landscape = 1;
		public const int LandscapeFlipped = 4;
	}

	public class pachScreen
	{
		public int Orientation = Orientations.Landscape;
	}
}
