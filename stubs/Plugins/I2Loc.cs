// Stand-in for the I2 Localization plugin: GameOverPanel imports its namespace and uses nothing
// in it.
namespace I2.Loc
{
	static class Unused
	{
	}
}
