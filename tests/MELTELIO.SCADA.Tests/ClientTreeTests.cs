/*
 * Drives 001's LocationScada tree without WPF. It covers a real TCP session to the local
 * ScadaServer for ExecuteAction, how the farm-control requests resolve their process id, and which
 * plant ids a plant type's requests collect. It also checks how per-plant parameter replies fold
 * into one row and the wind-vane angle of PlWec. The session works only after the server's start
 * key table is planted into the protocol's private Frame, before StartSession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// Each test gets a fresh server started with the same start key table the client frame is
        /// given below, and Dispose stops it.
        /// </summary>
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
            await location.SessionCtrl.StartSession(new NetworkCredential("service", "secret"));

            // ExecuteAction is started but not awaited, so the check below runs while the name
            // request is still in flight.
            var action = location.ExecuteAction(() => location.SessionCtrl.AcquireNameAsync(), "REMOTE_COM", 63);

            // While the action runs the location refuses further actions, and after it completes
            // CanExecute is true again.
            Assert.False(location.GetCanExecute(false));
            Assert.Equal("Stand-in site", await action);
            Assert.True(location.GetCanExecute(false));
        }

        /// <summary>
        /// The farm control's requests go to the FARMCTR instance that the connect matched (the
        /// server has no instance named as the class), as Communication.RequestComAsync resolves it.
        /// </summary>
        [Fact]
        public void FarmControlRequestsGoToTheMatchedInstance()
        {
            var location = new LocationScada(42, null);
            // Only the FARMCTR class is known, with two instances, and the matched instance
            // FARMCTR2 carries process id 21.
            var idsProcess = new Dictionary<string, Dictionary<string, byte>> { ["FARMCTR"] = new Dictionary<string, byte> { ["TABWEEK1"] = 20, ["FARMCTR2"] = 21 } };

            location.SetInstanceFarmCtr("FARMCTR2");

            foreach (var com in new Com[] { location.CtrFarmGetSate, location.CtrFarmGetValue, location.CtrFarmGetPara, location.CtrFarmSetPara, location.CtrFarmGetPara2 })
            {
                // Every farm-control request resolves to 21, not to TABWEEK1's 20, because each
                // carries the instance name set above.
                Assert.Equal(21, CommunicationProtocol.GetIdProcess(idsProcess, com.ProcessClassName, com.ProcessInstName));
            }
        }

        [Fact]
        public void PlantJoiningItsTypeIsAskedByTheTypesRequests()
        {
            var location = new LocationScada(42, null);
            var type = new plType(new plGroup(location, (int)Commons.Enum.PlantGroup.Wec), (int)ControlType.CS82);

            // The plant objects are not kept: constructing them is enough to add ids 7 and 8 to
            // the type's requests.
            new plant(type, 7, new CfgPlant { Code = ControlType.CS82 });
            new plant(type, 8, new CfgPlant { Code = ControlType.CS82 });

            foreach (var com in new Com[] { type.ComCmdPlantParaOlTemp.Com, type.ComCmdPlantStateCal.Com, type.PlantVersActual, type.PlantCfgActOnl })
            {
                Assert.Equal(new byte[] { 7, 8 }, com.PlantIds);
            }
        }

        [Fact]
        public void ParametersOfAPlantTypeGoToThePlantThatAnsweredThem()
        {
            var location = new LocationScada(42, null);
            var type = new plType(new plGroup(location, (int)Commons.Enum.PlantGroup.Wec), (int)ControlType.CS82);
            new plant(type, 7, new CfgPlant { Code = ControlType.CS82 });
            new plant(type, 8, new CfgPlant { Code = ControlType.CS82 });
            var com = type.ComCmdPlantParaOlTemp.Com;
            // The request is put into the pending state before replies are fed, as a running
            // request would be.
            com.StateCom = Com.State.bReqPending;

            // Plant 7 answers parameter 10 (one block, one 48-byte record), plant 8 an error.
            var record = new List<byte> { 10, 0 };
            record.AddRange(new byte[38]);
            record.AddRange(BitConverter.GetBytes(1500.0));
            // Plant 7's reply: address 3, action 130, plant 7, then the header bytes and the
            // 48-byte record of key 10, 38 zero bytes and the Double 1500.
            com.SetResponse(new List<byte> { 3, 130, 7, 0, 0, 1, 0, 1, 0 }.Concat(record).ToList());
            // Plant 8's reply carries only the process error code, so its cell stays empty.
            com.SetResponse(new List<byte> { 3, 130, 8, (byte)Com.processErrCode.PROCERR_NOT_RUNNING });
            com.OnReady();

            // Both answers fold into a single row keyed by parameter 10, with one slot per plant
            // in plant order.
            var row = Assert.Single(type.ComCmdPlantParaOlTemp.Collection.Cast<KeyValuePair<ushort, List<param>>>());
            Assert.Equal(10, row.Key);
            Assert.Equal(new double?[] { 1500.0, null }, row.Value.Select(item => item?.dValue));
        }

        [Fact]
        public void WindAcrossNorthOfTheNacelleGivesTheShortAngleToItsSide()
        {
            // The WEC's view model as its measurement reaches it: wind from 10 degrees, nacelle heading 350 degrees.
            var wec = (PlWec)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(PlWec));
            var measurement = new RemoteCom.Dto.Measurement();
            measurement.Signals.Add(new Signal { Name = "WMET1/Met1.WdDirAbs", Value = 10.0 });
            measurement.Signals.Add(new Signal { Name = "WYAW1/Yw1.NacPosNorthCrd", Value = 350.0 });

            // The object is created without running its constructor, so only the Measurement
            // setter and the VaneWind getter are exercised.
            wec.Measurement = new Client.Remote3.ViewModel.Measurement(measurement);

            // 10 minus 350 is -340 degrees, and taken the short way round that is 20 degrees.
            Assert.Equal(20.0, wec.VaneWind);
        }
    }
}
