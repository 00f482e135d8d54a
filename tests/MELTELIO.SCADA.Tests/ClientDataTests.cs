using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Hardlock;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using Xunit;
using Dto = MELTELIO.SCADA.RemoteCom.Dto;
using Vm = MELTELIO.SCADA.Client.Remote3.ViewModel;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// 001's data layer and view models that load without WPF: dongles, location choice, live
    /// values, plant groups and the texts of the lists offered at start.
    /// </summary>
    public class ClientDataTests
    {
        [Fact]
        public void WithoutBoxManagerNoDongleIsListed()
        {
            bool isChanged = false;

            var mgmtHardlock = new MgmtHardlockDevice(1U, hardlock => isChanged = true, null);

            Assert.Empty(mgmtHardlock.Hardlocks);
            Assert.False(isChanged);
        }

        [Fact]
        public void LocationChosenForConnectingGivesItsScadaConnection()
        {
            var conTcpIp = new ConTcpIp { NameHost = "127.0.0.1" };
            conTcpIp.Ports[TypeService.Scada] = 4001;
            var terminalOnly = new ConTcpIp { NameHost = "127.0.0.2" };
            terminalOnly.Ports[TypeService.Terminal] = 5000;
            var personal = new Dictionary<uint, Site> { [7] = new Site { ConnectionsTcpIp = new List<ConTcpIp> { terminalOnly, conTcpIp } } };
            var sync = new Dictionary<uint, Site> { [8] = new Site { ConnectionsTcpIp = new List<ConTcpIp> { terminalOnly } } };
            var locCon = new Vm.locCon(personal, sync);

            locCon.LocationSel = personal.First();
            Assert.Equal("127.0.0.1:4001", locCon.ConArgs.Connection.Txt);
            Assert.Equal(TypeService.Scada, locCon.ConArgs.Connection.TypeService);

            locCon.IsSourceSync = true;
            Assert.Same(sync, locCon.LocsSourceSel);
            Assert.Null(locCon.LocationSel);
            locCon.LocationSel = sync.First();
            Assert.Null(locCon.ConArgs.Connection);
        }

        [Fact]
        public void MeasurementKeepsTheRequestedSignalsByName()
        {
            var measurement = new Dto.Measurement();
            measurement.Signals.AddRange(new[] { "WGEN1/Gn1.RotSpd", "WAPC1/WCtl1/WCtlTypSel", "WRPC1/VArCtl1/VArCtlTypSel" }.Select(name => new Dto.Signal { Name = name, Value = 1.5 }));

            var all = new Vm.Measurement(measurement);
            var some = new Vm.Measurement(measurement, new List<string> { "WRPC1/VArCtl1/VArCtlTypSel", "WFARM1/ExPreProc1/ActSptVArCtlMod", "WAPC1/WCtl1/WCtlTypSel" });

            Assert.True(all.Signals.TryGetValue("WGEN1/Gn1.RotSpd", out var signal) && (double)signal.Value == 1.5);
            Assert.Equal(new[] { "WRPC1/VArCtl1/VArCtlTypSel", "WAPC1/WCtl1/WCtlTypSel" }, some.Signals.Keys.ToArray());
        }

        [Fact]
        public void ControlTypesOfBothWecGroupsCountAsWec()
        {
            Assert.True(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.CS82, Client.Remote3.PlantGroup.Wec));
            Assert.True(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.EP4_CS01, Client.Remote3.PlantGroup.Wec));
            Assert.False(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.Fcu, Client.Remote3.PlantGroup.Wec));
            Assert.True(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.Fcu, Client.Remote3.PlantGroup.Control));
        }

        /// <summary>
        /// The lists the program offers take a text for every member; one missing stops the start.
        /// </summary>
        [Fact]
        public void EveryMemberOfTheOfferedListsHasText()
        {
            Assert.All(System.Enum.GetValues<UserLevel>(), item => Assert.True(TextEnum.TxtsUserLevel.ContainsKey(item), item.ToString()));
            Assert.All(System.Enum.GetValues<Interval>(), item => Assert.True(TextEnum.TxtsInterval.ContainsKey(item), item.ToString()));
            Assert.All(System.Enum.GetValues<Dto.Weekday>(), item => Assert.True(TextEnum.TxtsWeekday.ContainsKey(item), item.ToString()));
            Assert.All(System.Enum.GetValues<Dto.NotificationType>(), item => Assert.True(TextEnum.TxtsNotificationType.ContainsKey(item), item.ToString()));
            Assert.All(System.Enum.GetValues<Dto.ModusOperating>(), item => Assert.True(TextEnum.TxtsModusOperating.ContainsKey(item), item.ToString()));
        }
    }
}
