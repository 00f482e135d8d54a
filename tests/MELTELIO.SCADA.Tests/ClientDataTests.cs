using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Hardlock;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using QuareLor.CBIOS;
using Xunit;
using Dto = MELTELIO.SCADA.RemoteCom.Dto;
using Vm = MELTELIO.SCADA.Client.Remote3.ViewModel;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// 001's data layer and view models that load without WPF: dongles, location choice, plant
    /// groups and the texts of the lists offered at start.
    /// </summary>
    public class ClientDataTests
    {
        [Fact]
        public void BoxThatFailsToOpenOrItsCheckIsNoDongle()
        {
            IBoxHandle Box(int boxName, bool isOpening, bool isPassingCheck) => Fake.Of<IBoxHandle>(method => isOpening ? Fake.Of<ICryptobox>(member => member switch
            {
                "CheckBox" when !isPassingCheck => throw new InvalidOperationException("check failed"),
                "get_BoxName" => boxName,
                "get_Label" => Encoding.ASCII.GetBytes("box " + boxName + "\0"),
                _ => null,
            }) : throw new InvalidOperationException("no such application"));
            var boxes = new[] { Box(11, true, true), Box(12, false, true), Box(13, true, false) };

            var mgmtHardlock = new MgmtHardlockDevice(1U, null, Fake.Of<ILocalCBManager>(method => method == "ScanBoxes" ? boxes : null));

            var hardlock = Assert.Single(mgmtHardlock.Hardlocks);
            Assert.Equal((11, "box 11"), (hardlock.Serial, hardlock.Name));
        }

        /// <summary>
        /// The box listed stays open (only an open box's keep-alive reports a change); a change
        /// with the box gone reaches the callback, which logs the user out, with no dongle, and
        /// the box is released.
        /// </summary>
        [Fact]
        public async Task ChangeOfBoxesReachesTheCallbackWithTheBoxGone()
        {
            var isClosed = false;
            var boxes = new[] { Fake.Of<IBoxHandle>(method => Fake.Of<ICryptobox>(member => member switch
            {
                "get_BoxName" => 11,
                "Dispose" => isClosed = true,
                _ => null,
            })) };
            EventHandler<CryptoboxEventInfo> cryptoboxEvent = null;
            var localCBManager = Fake.Of<ILocalCBManager>((method, args) => method switch
            {
                "ScanBoxes" => boxes ?? throw new InvalidOperationException("box server gone"),
                "add_CryptoboxEvent" => cryptoboxEvent = (EventHandler<CryptoboxEventInfo>)args[0],
                _ => null,
            });
            var changed = new TaskCompletionSource<IHardlock>();
            var mgmtHardlock = new MgmtHardlockDevice(1U, changed.SetResult, localCBManager);
            Assert.Equal(11, Assert.Single(mgmtHardlock.Hardlocks).Serial);
            Assert.False(isClosed);

            // The box server fails during the rescan: no boxes, as when the box is pulled.
            boxes = null;
            cryptoboxEvent(localCBManager, new CryptoboxEventInfo { type = CryptoboxEventType.BoxesChanged, id = 11 });

            Assert.Null(await changed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.True(isClosed);
            Assert.Empty(mgmtHardlock.Hardlocks);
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
        public void ControlTypesOfBothWecGroupsCountAsWec()
        {
            Assert.True(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.CS82, Client.Remote3.PlantGroup.Wec));
            Assert.True(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.EP4_CS01, Client.Remote3.PlantGroup.Wec));
            Assert.False(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.Fcu, Client.Remote3.PlantGroup.Wec));
            Assert.True(Calculator.GetIsCtrlTypeInPlantGroup(ControlType.Fcu, Client.Remote3.PlantGroup.Control));
        }

        /// <summary>
        /// The parameter edit takes a value in the form its presentation shows it (the setter of
        /// Value looks the presentation up through the WPF application and hands the text on here).
        /// </summary>
        [Fact]
        public void ParameterEditTakesTheValueInTheFormItIsShown()
        {
            Assert.Equal(31.0, Vm.DeviceParameterChange.GetValue("0x1F", Dto.Presentation.Hexadecimal));
            Assert.Equal(5.0, Vm.DeviceParameterChange.GetValue("101", Dto.Presentation.Binary));
            Assert.Equal(2.0, Vm.DeviceParameterChange.GetValue("Stop (2)", Dto.Presentation.Enum));
            Assert.Equal(90.0, Vm.DeviceParameterChange.GetValue("01:30", Dto.Presentation.MinuteOfDay));
            Assert.Equal(1230.0, Vm.DeviceParameterChange.GetValue("12.30.", Dto.Presentation.Date));
            Assert.Equal(7.0, Vm.DeviceParameterChange.GetValue("7", Dto.Presentation.Decimal));
            Assert.Null(Vm.DeviceParameterChange.GetValue("0x", Dto.Presentation.Hexadecimal));
            Assert.Null(Vm.DeviceParameterChange.GetValue("", Dto.Presentation.Binary));
            Assert.Null(Vm.DeviceParameterChange.GetValue("-1", Dto.Presentation.Binary));
            Assert.Null(Vm.DeviceParameterChange.GetValue("12:30", Dto.Presentation.Date));
            // Shown there as "tirs. 01.00" and "יום ג׳ 01:00": the culture's time separator, a day name with a space.
            foreach (var culture in new[] { "da-DK", "he-IL" })
            {
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(culture);
                Assert.Equal(1500.0, Vm.DeviceParameterChange.GetValue($"{new DateTime(2013, 3, 5, 1, 0, 0):ddd HH:mm}", Dto.Presentation.MinuteOfWeek));
            }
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

        /// <summary>
        /// An object of interface T whose members answer by their (accessor) names.
        /// </summary>
        public class Fake : DispatchProxy
        {
            private Func<string, object[], object> answer;

            public static T Of<T>(Func<string, object> answer) => Of<T>((method, args) => answer(method));

            /// <summary>
            /// The answer takes the member's arguments too (e.g. the handler an event is given).
            /// </summary>
            public static T Of<T>(Func<string, object[], object> answer)
            {
                T fake = Create<T, Fake>();
                ((Fake)(object)fake).answer = answer;
                return fake;
            }

            protected override object Invoke(MethodInfo targetMethod, object[] args) => this.answer(targetMethod.Name, args);
        }
    }
}
