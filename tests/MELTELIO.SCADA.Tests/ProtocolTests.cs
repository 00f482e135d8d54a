/*
 * Drives the legacy protocol request classes without a connection. Request starts a run, takes the
 * next frame from GetReq and decodes it through Frame with the plain key table, while SetResponse
 * is fed hand-built replies. Each test checks the bytes a request sends and how its replies fill
 * the results, including iteration over plants, block transfers and the state at the end of a run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Service;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// The legacy protocol requests, driven as Communication.RequestComAsync drives them: GetReq
    /// until null, SetResponse per reply (process address and action id in front, as 009 hands
    /// legacy replies over).
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Bytes of the values in wire order: byte, ushort, uint, double, string (Latin-1), byte[].
        /// </summary>
        private static List<byte> Bytes(params object[] items) => items.SelectMany(item => item switch
        {
            byte b => new[] { b },
            ushort w => BitConverter.GetBytes(w),
            uint l => BitConverter.GetBytes(l),
            double d => BitConverter.GetBytes(d),
            string s => Encoding.Latin1.GetBytes(s),
            _ => (byte[])item,
        }).ToList();

        /// <summary>
        /// Starts a run and returns the data of the next request frame, read back by 009's Frame.
        /// </summary>
        private static List<byte> Request(Com com)
        {
            // A request in bReady is set pending so that GetReq produces a frame, and a request
            // already mid-run is left as it is.
            if (com.StateCom == Com.State.bReady)
            {
                com.StateCom = Com.State.bReqPending;
            }
            var frame = new Frame();
            frame.Cryptography.SetKeyTable(StandIn.Scada.Program.KeyTablePlain());
            // GetReq returns a whole frame, ReadPayloadsAsync decrypts it back, and the test
            // expects exactly one payload.
            return frame.ReadPayloadsAsync(new MemoryStream(com.GetReq().ToArray()), CancellationToken.None).Result.Single();
        }

        /// <summary>
        /// A fixed-width text field, padded with NUL characters to len and then encoded as Latin-1.
        /// </summary>
        private static byte[] Text(string text, int len) => Encoding.Latin1.GetBytes(text.PadRight(len, '\0'));

        [Fact]
        public void ParameterGetAsksEachPlantAndParsesTheRecord()
        {
            var com = new PlantParaOlGet { ProcessAddr = 3, KeyParameterRequested = 0x1234 };
            com.PlantIds.AddRange(new byte[] { 7, 8 });
            var results = new List<byte>();
            // Records which plant each reported result belongs to, error replies included.
            com.ReportResult += sender => results.Add(sender.CfmPlantId);

            // Request: address 3, action 139, plant 7, then the parameter key as BitConverter lays
            // out a ushort.
            Assert.Equal(Bytes((byte)3, (byte)139, (byte)7, (ushort)0x1234), Request(com));
            // One plant is asked at a time, so until plant 7 answers there is nothing more to
            // send.
            Assert.Null(com.GetReq());
            // The reply carries the key, the date 2024-03-05 10:20:30, the user name in 21 bytes
            // and the control type, and ends with the Double 12.5.
            com.SetResponse(Bytes((byte)3, (byte)139, (byte)7, (ushort)0x1234, (ushort)0x1234, (ushort)2024, (byte)3, (byte)5, (byte)10, (byte)20, (byte)30, (byte)0,
                (byte)0, (byte)7, Text("Service", 21), (byte)1, (byte)ControlType.CS82, new byte[5], 12.5));

            Assert.Equal(12.5, com.Param.dValue);
            Assert.Equal("Service", com.Param.UserName);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), com.Param.DateTimeChange);
            Assert.Equal(ControlType.CS82, com.Param.bControlType);
            // Once plant 7 has answered, the next request asks plant 8 for the same key.
            Assert.Equal(Bytes((byte)3, (byte)139, (byte)8, (ushort)0x1234), Request(com));
            com.SetResponse(Bytes((byte)3, (byte)139, (byte)8, (ushort)0x1234, (byte)Com.processErrCode.PROCERR_PARAM_NOT_FOUND));
            Assert.Equal(Com.processErrCode.PROCERR_PARAM_NOT_FOUND, com.ProcessErrCode);
            Assert.Equal(new byte[] { 7, 8 }, results);
            // After the last plant the run ends in bActive.
            Assert.Equal(Com.State.bActive, com.StateCom);
        }

        [Fact]
        public void RemoteDisplaySendsTheKeyPressedAndShowsItsFourRows()
        {
            var com = new RemoteCtrDatNr { ProcessAddr = 2 };
            com.PlantIds.Add(7);
            // The key is queued to go with the next request.
            com.AddKeyCode((byte)KeyCode.KeyEnter);
            // 4 x 20 characters in code page 850 (0xF8 the degree sign), 30 the arrow up.
            var display = Encoding.ASCII.GetBytes("Status 0/0".PadRight(20) + "Temp 21 C".PadRight(20) + "P 1500 kW".PadRight(20) + "Menu".PadRight(20));
            display[27] = 0xF8;
            display[79] = 30;

            // Request: address 2, action 4, plant 7 and the queued key.
            Assert.Equal(Bytes((byte)2, (byte)4, (byte)7, (byte)KeyCode.KeyEnter), Request(com));
            com.SetResponse(Bytes((byte)2, (byte)4, (byte)7, display));
            com.OnReady();

            // Rows are 20 characters each: 0xF8 at index 27 shows as ° in the second row, and 30
            // at index 79 shows as ▲ in the fourth row's last place.
            Assert.Equal(new[] { "Status 0/0".PadRight(20), "Temp 21°C".PadRight(20), "P 1500 kW".PadRight(20), "Menu".PadRight(19) + "▲" },
                new[] { com.Display.Row1, com.Display.Row2, com.Display.Row3, com.Display.Row4 });
            // The key is sent only once, and the following request carries NoKey.
            Assert.Equal(Bytes((byte)2, (byte)4, (byte)7, (byte)KeyCode.NoKey), Request(com));
        }

        [Fact]
        public void PlantControlAndFarmState()
        {
            var control = new PlantControlSet(new Version(1, 30)) { ProcessAddr = 5 };
            control.CtrlAction.bPlantId = 2;
            control.CtrlAction.bPlantType = 1;
            control.CtrlAction.bCtrlVal = CtrlVal.Stop;
            control.CtrlAction.IsStopGradient = true;
            control.CtrlAction.StopExtern = StopExtern.Shadow;
            var farm = new CtrFarmGetSate { ProcessAddr = 6 };

            // Request: address 5, action 160, plant 2, plant type 1, then the control bytes built
            // from the Stop action and its options for version 1.30.
            Assert.Equal(Bytes((byte)5, (byte)160, (byte)2, (byte)1, (byte)1, (byte)0, (byte)0, (byte)1, (byte)1, (byte)0, (byte)0, (byte)1, (byte)0), Request(control));
            // The farm state request is only the address and action 102.
            Assert.Equal(Bytes((byte)6, (byte)102), Request(farm));
            farm.SetResponse(Bytes((byte)6, (byte)102, (byte)3));
            // Status is the single byte after the action id.
            Assert.Equal(3, farm.Status);
        }

        [Fact]
        public void FileDownloadWritesTheDBaseHeaderBlockThenTheRecords()
        {
            var path = Path.GetTempFileName();
            var header = new byte[64];
            // A 64-byte dBase header whose length field at offset 8 says 64.
            BitConverter.GetBytes((ushort)64).CopyTo(header, 8);
            var records = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            using (var stream = new FileStream(path, FileMode.Create))
            {
                var com = new FileTransferFile();
                // 96 bytes in 48-byte blocks make two blocks, numbered 0 and 1.
                com.SetFileTransfer(new FileTransfer { IsDownload = true, ProcessAddrLoad = 12, NegByteCntPerBlock = 48, FileByteCnt = 96, FStream = stream });

                Assert.Equal(Bytes((byte)12, (byte)6, 0u), Request(com));
                Assert.Equal(Bytes((byte)12, (byte)6, 1u), Request(com));
                // Both block requests go out before any reply arrives, and no third one is sent.
                Assert.Null(com.GetReq());
                com.SetResponse(Bytes((byte)12, (byte)6, 0u, (byte)0, header.Take(48).ToArray()));
                // Block 1 brings the last 16 header bytes and the 32 record bytes, 48 in all.
                com.SetResponse(Bytes((byte)12, (byte)6, 1u, (byte)1, header.Skip(48).ToArray(), records));
                Assert.Equal(Com.State.bActive, com.StateCom);
            }
            // The file ends up as the 64 header bytes followed by the 32 records.
            Assert.Equal(header.Concat(records), System.IO.File.ReadAllBytes(path));
            System.IO.File.Delete(path);
        }

        [Fact]
        public void NavLightManualTestSendsItsCyclesMasksAndAverages()
        {
            var test = new HazardManualMode { ProcessAddr = 8 };
            test.NavLightManTest.bCntCycles = 3;
            test.NavLightManTest.BitMaskNavLightCtrlIllum = 0x40;
            test.NavLightManTest.BitMaskNavLightCtrlVisibility = 0x80;
            test.NavLightManTest.IlluminationAvg = 50.0;
            test.NavLightManTest.VisibilityAvg = 2000.0;

            // Request: address 8, action 185, the cycle count, the illumination and visibility
            // masks, then both averages as Doubles.
            Assert.Equal(Bytes((byte)8, (byte)185, (byte)3, (byte)0x40, (byte)0x80, 50.0, 2000.0), Request(test));
        }

        [Fact]
        public void TriggerLogEventThenItsSamplesBlockByBlock()
        {
            var info = new TrigLogEventInfo { ProcessAddr = 15 };
            info.ReqTrigLogEvt.PlantId = 2;
            info.ReqTrigLogEvt.DateTime = new DateTime(2024, 3, 5, 10, 20, 30);
            info.ReqTrigLogEvt.SugEntryCntPerBlock = 0xFFFF;
            var dateTime = Bytes((ushort)2024, (byte)3, (byte)5, (byte)10, (byte)20, (byte)30).ToArray();
            // Channel keys 1 to 40 as ushorts, the 80 bytes that the reply's key list takes.
            var keys = Enumerable.Range(1, 40).SelectMany(key => BitConverter.GetBytes((ushort)key)).ToArray();

            // Request: address 15, action 162, the date, plant 2 and the suggested number of
            // entries per block.
            Assert.Equal(Bytes((byte)15, (byte)162, dateTime, (byte)2, (ushort)0xFFFF), Request(info));
            // 104 bytes: date, plant, 40 channel keys, sample rate, samples, file, channels, plant code, 2 unused, bytes per block, blocks.
            info.SetResponse(Bytes((byte)15, (byte)162, dateTime, (byte)2, keys, (ushort)4, (ushort)3, 7u, (byte)2, (byte)1, (ushort)0, (ushort)12, (ushort)2));

            var trigLogEvt = info.TrigLogEvt;
            Assert.Equal(Enumerable.Range(1, 40).Select(key => (ushort)key), trigLogEvt.ChannelKeys);
            Assert.Equal(((ushort)4, (ushort)3, (byte)2, (ushort)12), (trigLogEvt.wSampleRate, trigLogEvt.wSampleCnt, trigLogEvt.bChannelCnt, trigLogEvt.wNegEntryCntPerBlock));

            var dat = new TrigLogEventDat { ProcessAddr = 15, TrigLogEvt = trigLogEvt };
            var samples = new List<SampleChannel>();
            dat.ReportResult += sender => samples.AddRange(((TrigLogEventDat)sender).Samples);

            // Request: address 15, action 163, block 0.
            Assert.Equal(Bytes((byte)15, (byte)163, (ushort)0), Request(dat));
            // Only one block is in flight at a time.
            Assert.Null(dat.GetReq());
            // Block 0 holds samples 0 and 1, each with values for the two channels: 100, 200 and
            // 101, 201.
            dat.SetResponse(Bytes((byte)15, (byte)163, (ushort)0, (ushort)2, (ushort)0, (ushort)100, (ushort)200, (ushort)1, (ushort)101, (ushort)201));
            Assert.Equal(Bytes((byte)15, (byte)163, (ushort)1), Request(dat));
            // Block 1 holds sample 2, which completes the three samples the info announced, and
            // 65535 stays 65535 as an unsigned value.
            dat.SetResponse(Bytes((byte)15, (byte)163, (ushort)1, (ushort)2, (ushort)2, (ushort)102, (ushort)65535));

            Assert.Equal(new short[] { 0, 1, 2 }, samples.Select(sample => sample.sIdx));
            Assert.Equal(new double[] { 102, 65535 }, samples[2].ChannelVals);
            // With every sample received the request ends in bActive.
            Assert.Equal(Com.State.bActive, dat.StateCom);
        }

        [Fact]
        public void EventStatisticOfAPlantTypeCountsEachMainEventPerPlant()
        {
            var type = new Client.Remote3.plType(new Client.Remote3.plGroup(new Client.Remote3.LocationScada(42, null), (int)PlantGroup.Wec), (int)ControlType.CS82);
            new Client.Remote3.plant(type, 7, new RemoteCom.Dto.CfgPlant { Code = ControlType.CS82 });
            new Client.Remote3.plant(type, 8, new RemoteCom.Dto.CfgPlant { Code = ControlType.CS82 });
            // The requests below carry year 2024 and month 3 from this date.
            type.ReqEvtStats.Type = ReqEvtStats.type.InfoYear;
            type.ReqEvtStats.DateTime = new DateTime(2024, 3, 5);
            var com = type.ComCmdPlantStateCal.Com;
            com.ProcessAddr = 4;
            // Record: 5 bytes, main and additional event, flag, count, duration, check sum.
            List<byte> Record(ushort main, ushort add, byte flag, uint cnt) => Bytes(new byte[5], main, add, flag, cnt, 60u, 0u);

            // Request per plant: address 4, action 146, plant 7, year, month, then 0 and 0xFFFF.
            Assert.Equal(Bytes((byte)4, (byte)146, (byte)7, (ushort)2024, (byte)3, (ushort)0, (ushort)0xFFFF), Request(com));
            // Plant 7 reports main event 10 twice, with counts 3 and 1.
            com.SetResponse(Bytes((byte)4, (byte)146, (byte)7, (ushort)0, (ushort)2, (ushort)1, Record(10, 1, 1, 3).ToArray(), Record(10, 2, 0, 1).ToArray()));
            Assert.Equal(Bytes((byte)4, (byte)146, (byte)8, (ushort)2024, (byte)3, (ushort)0, (ushort)0xFFFF), Request(com));
            // Plant 8 reports main event 10 with count 5 and main event 20 with count 2.
            com.SetResponse(Bytes((byte)4, (byte)146, (byte)8, (ushort)0, (ushort)2, (ushort)1, Record(10, 1, 0, 5).ToArray(), Record(20, 0, 1, 2).ToArray()));
            com.OnReady();

            // There is one row per main event, with counts summed per plant. Event 10 is 3 + 1 = 4
            // for plant 7 and 5 for plant 8, and event 20 has only plant 8's 2, so plant 7's slot
            // is null.
            var rows = type.ComCmdPlantStateCal.Collection.Cast<Client.Remote3.ViewModel.evtStatMain>().ToList();
            Assert.Equal(new ushort[] { 10, 20 }, rows.Select(row => row.wEvtMain));
            Assert.Equal(new int?[] { 4, 5 }, rows[0].CntEvtMainPlants);
            Assert.Equal(new int?[] { null, 2 }, rows[1].CntEvtMainPlants);
        }

        [Fact]
        public void PowerManagementGroupSetAndPlants()
        {
            var set = new ConsumeSetGroupInfo { ProcessAddr = 10, ParamGroupPowerMgmt = new ParamGroupPowerMgmt { PMax = 800.0, HystPRel = 0.05 } };
            var plants = new ConsumeGetGroupPlant { ProcessAddr = 10 };

            // Request: address 10, action 172, then PMax and HystPRel as Doubles.
            Assert.Equal(Bytes((byte)10, (byte)172, 800.0, 0.05), Request(set));
            Request(plants);
            // Every byte after the action id is a plant id.
            plants.SetResponse(Bytes((byte)10, (byte)173, (byte)4, (byte)5, (byte)6));
            Assert.Equal(new byte[] { 4, 5, 6 }, plants.IdsPlant);

            // Group info: id (2), sensor type, sensor and controller status, 2 second status bytes, the
            // sensor's plant, 8 bytes, then Doubles on 8-byte bounds, the setpoint at 136.
            var info = new ConsumeGetGroupInfo { ProcessAddr = 10 };
            info.PlantIds.Add(1);
            Request(info);
            // Counted from after the plant id byte, the Doubles 62, 80 and 40 sit at 16 to 39, the
            // second run of Doubles at 64 to 119, and the setpoint at 136.
            info.SetResponse(Bytes((byte)10, (byte)171, (byte)1, (ushort)0, (byte)1, (byte)0, (byte)0, (byte)0, (byte)0, (byte)7, new byte[8], 62.0, 80.0, 40.0, new byte[24],
                60.0, 75.0, 45.0, 5.0, 5.0, 4000.0, 90.0, new byte[16], 100.0));
            var values = info.OpValsGroupPowerMgmt;
            // SensorAvg is therefore 62 at offset 16, ContrMin 45 at 80, PMax 4000 at 104, PPos 90
            // at 112 and the setpoint 100 at 136, and the reply also updates the parameter group's
            // PMax.
            Assert.Equal(((byte?)7, (double?)62.0, (double?)45.0, 4000.0, (double?)90.0, (double?)100.0), (values.PlantIdSensor, values.SensorAvg, values.ContrMin, info.ParamGroupPowerMgmt.PMax, values.PPos, values.SetpointPowerActive));
        }

        [Fact]
        public void FarmControlPresettingsAreThoseOfTheLastReply()
        {
            var para = new CtrFarmGetPara { ProcessAddr = 9, LocCtrlSetValPresettings = new List<LocCtrlSetValPresetting>() };

            foreach (var hour in new byte[] { 6, 7 })
            {
                Request(para);
                // Per presetting: day of week, hour, minute, second, relative power, phase angle.
                para.SetResponse(Bytes((byte)9, (byte)54, (byte)1, hour, (byte)0, (byte)0, 50.0, 0.0, (byte)2, hour, (byte)30, (byte)0, 80.0, 1.0));
                para.OnReady();
            }

            // The second reply replaces the first list rather than adding to it, so only hour 7
            // remains.
            Assert.Equal(new (byte, byte)[] { (1, 7), (2, 7) }, para.LocCtrlSetValPresettings.Select(item => (item.bId, item.bHour)));
        }

        [Fact]
        public void CustomerControlUsersWithTheirLevels()
        {
            var users = new PlantControlCustCtrList { ProcessAddr = 4 };

            // The user list request is only address 4 and action 131.
            Assert.Equal(Bytes((byte)4, (byte)131), Request(users));
            // Per user: name (21), password (11), level.
            users.SetResponse(Bytes((byte)4, (byte)131, (byte)2, Text("anna", 21), Text("pw1", 11), (byte)UserLevel.Customer1, Text("bert", 21), Text("pw2", 11), (byte)UserLevel.Customer3));

            // Names come back without their NUL padding, each paired with its level byte.
            Assert.Equal(new (string, UserLevel?)[] { ("anna", UserLevel.Customer1), ("bert", UserLevel.Customer3) }, users.AuthsUserDos.Select(user => (user.Name, user.Level)));
        }
    }
}
