using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Game.Tests.GameLast", "Game.Tests")]

namespace Game.Tests
{
    /// <summary>The tests in one game run (GameSession) form the "Game" collection.</summary>
    [CollectionDefinition("Game")]
    public class GameCollection
    {
    }

    /// <summary>
    /// Runs the "Game" collection after every other: the game runs once a process, and the other tests restart
    /// the frame loop (FrameLoop.Reset), which would end it.
    /// </summary>
    public class GameLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "Game" ? 1 : 0).ToList();
        }
    }
}
