using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using StandIn.Scada;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// 001's location (tree root) with its session against the SCADA server stand-in, as far as it runs without WPF.
    /// </summary>
    public class ClientTreeTests : System.IDisposable
    {
        private readonly ScadaServer server = new ScadaServer(ScadaServerTests.KeyTableStart).Start();

        public void Dispose() => this.server.Dispose();

        [Fact]
        public async Task ActionOfLocationRunsItsCallAndBlocksAnotherMeanwhile()
        {
            var location = new LocationScada(42, null);
            var client = new TcpClient();
            client.Connect(IPAddress.Loopback, this.server.Port);
            location.SessionCtrl.TcpClient = client;
            location.SessionCtrl.Stream = client.GetStream();
            // The start key table of the frame is hidden in the program: the test sets its own.
            var frame = (Frame)typeof(CommunicationProtocol).GetField("frame", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(location.SessionCtrl);
            frame.Cryptography.SetKeyTable(ScadaServerTests.KeyTableStart);
            location.SessionCtrl.Start();
            location.SessionCtrl.SetKeyTable(await location.SessionCtrl.AcquireKeyTableAsync());
            await location.SessionCtrl.AcceptKeyTableAsync();
            await location.SessionCtrl.AuthenticateAsync(new NetworkCredential("service", "secret"), null);

            var action = location.ExecuteAction(() => location.SessionCtrl.AcquireNameAsync(), "REMOTE_COM", 63);

            Assert.False(location.GetCanExecute(false));
            Assert.Equal("Stand-in site", await action);
            Assert.True(location.GetCanExecute(false));
        }

        [Fact]
        public void PlantJoiningItsTypeIsAskedByTheTypesRequests()
        {
            var location = new LocationScada(42, null);
            var type = new plType(new plGroup(location, (int)Commons.Enum.PlantGroup.Wec), (int)ControlType.CS82);

            new plant(type, 7, new CfgPlant { Code = ControlType.CS82 });
            new plant(type, 8, new CfgPlant { Code = ControlType.CS82 });

            foreach (var com in new Com[] { type.ComCmdPlantParaOlTemp.Com, type.ComCmdPlantStateCal.Com, type.PlantVersActual, type.PlantCfgActOnl })
            {
                Assert.Equal(new byte[] { 7, 8 }, com.PlantIds);
            }
        }

        [Fact]
        public void PlantNodeShowsTheAliasOfTheSiteElseItsId()
        {
            var type = new plType(new plGroup(new LocationScada(42, null), (int)Commons.Enum.PlantGroup.Wec), (int)ControlType.CS82);
            var plant = new plant(type, 7, new CfgPlant { Code = ControlType.CS82 });

            Assert.Equal("7", plant.Desc);
            plant.Alias = "WEC north";
            Assert.Equal("WEC north", plant.Desc);
        }

        [Fact]
        public void LegacyRequestThatFailsIsReadyAgain()
        {
            var location = new LocationScada(42, null);
            var com = new PlantStateCal();
            Com comReady = null;
            com.Ready += sender => comReady = sender;

            // The session knows no process yet, so the request fails before it is sent.
            location.SessionCtrl.EnqueueComInstance(com);

            Assert.Same(com, comReady);
            Assert.Equal(Com.State.bReady, com.StateCom);
        }
    }
}
