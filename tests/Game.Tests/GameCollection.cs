using Xunit;

namespace Game.Tests
{
	[CollectionDefinition("Game", DisableParallelization = true)]
	public class GameCollection
	{
	}
}
