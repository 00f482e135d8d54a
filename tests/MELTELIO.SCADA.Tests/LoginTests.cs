/*
 * Checks that loginArgs derives its selectable user levels from the attached IHardlock.
 */
using System.Linq;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Hardlock;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// The login's user levels.
    /// </summary>
    public class LoginTests
    {
        /// <summary>
        /// A fixed IHardlock whose level each test sets.
        /// </summary>
        private sealed class Dongle : IHardlock
        {
            public int Serial => 4711;
            public string Name => "user";
            public UserLevel? Level { get; init; }
        }

        [Fact]
        public void LoginOffersTheDonglesLevelAndTheLowerOnes()
        {
            var args = new loginArgs(false) { Hardlock = new Dongle { Level = UserLevel.Customer1 } };

            // A Customer1 dongle offers Customer1, 2 and 3, and Customer1 is the downgrade
            // default.
            Assert.Equal(new[] { UserLevel.Customer1, UserLevel.Customer2, UserLevel.Customer3 }, args.UserLevels.ToArray());
            Assert.Equal(UserLevel.Customer1, args.UserLevelDowngrade);

            args.Hardlock = null;
            // Without a dongle no level is offered.
            Assert.Empty(args.UserLevels);
        }
    }
}
