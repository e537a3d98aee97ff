using Xunit;

namespace Game.Tests
{
	/// <summary>Tests that touch the game's singletons or the engine stand-in run one at a time.</summary>
	[CollectionDefinition("Game", DisableParallelization = true)]
	public class GameCollection
	{
	}
}
