using System.Linq;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Hardlock;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// The login's user levels and the access flags a level gives (the menu items of the main
    /// window are enabled by them).
    /// </summary>
    public class LoginTests
    {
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

            Assert.Equal(new[] { UserLevel.Customer1, UserLevel.Customer2, UserLevel.Customer3 }, args.UserLevels.ToArray());
            Assert.Equal(UserLevel.Customer1, args.UserLevelDowngrade);

            args.Hardlock = null;
            Assert.Empty(args.UserLevels);
        }

        [Fact]
        public void AccessFlagsFollowTheUserLevel()
        {
            var developer = new login(false) { Level = UserLevel.Developer };
            var service = new login(false) { Level = UserLevel.Service1 };
            var customer = new login(false) { Level = UserLevel.Customer3 };

            Assert.True(developer.IsAccessTerminal && developer.IsAccessParamCfg && developer.IsAccessUpdate);
            Assert.False(service.IsAccessTerminal);
            Assert.True(service.IsAccessSynchronisation);
            Assert.False(customer.IsAccessSynchronisation || customer.IsAccessOpenGui || customer.IsAccessSshTunnel);
            Assert.False(new login(false).IsAccessSynchronisation);
        }
    }
}
