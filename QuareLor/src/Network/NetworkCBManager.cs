/*
 * Talks to a remote box server over one TCP stream. Connect opens the socket and sends a Connect
 * request that carries the client's machine, user and OS details. It keeps the session handle from
 * the reply and reads the keep-alive period, then every later operation is one blocking round trip
 * through Request. Connection-level requests send _session; box-level requests go through
 * BoxRequest, which sends the box's ContextManager value in the same header field. Payloads are
 * protocol structs marshalled by NativeConvert, with passwords, keys and text brought to fixed
 * lengths, and replies that begin with a UInt32 length are trimmed by Counted.
 */
#region

using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using QuareLor.BellatraInternal.Network;
using QuareLor.BellatraInternal.Network.Protocol;
using QuareLor.BellatraInternal.Network.Protocol.NativeStructs;
using QuareLor.CBIOS;

#endregion

namespace QuareLor.Network
{
    /// <summary>
    /// Client of a Bellatra OS Network Server over TCP. Every request is one PACKET_DATA header
    /// (request code, session handle, data length) followed by the NCBIOS_* struct of the request;
    /// the reply has the same header, a non-zero dwErrorCode becomes a BellatraException.
    /// Requests of an opened box carry the box handle that the server returned on opening.
    /// </summary>
    internal class NetworkCBManager : CryptoboxManager, INetworkCBManager
    {
        #region Fields

        /// <summary>
        /// Used twice: as the fixed array length of RSA modulus and exponent bytes in
        /// CBIOS_RSA_KEY, and as the output buffer size announced in every RSA crypt request.
        /// </summary>
        private const Int32 MaxRsaLen = (Int32) CbiosConsts.CBU2_MAX_RSA_KEY_LEN;
        /// <summary>
        /// Guards _stream and _client. Request holds it for a whole write-then-read round trip, and
        /// CloseConnection takes it, so the stream cannot be disposed halfway through another
        /// thread's round trip.
        /// </summary>
        private readonly Object _sync = new Object();
        private TcpClient _client;
        private NetworkStream _stream;
        /// <summary>
        /// Session handle from the reply header of the Connect request; connection-level requests
        /// send it, while box requests send the box's ContextManager value instead.
        /// </summary>
        private UInt32 _session;
        /// <summary>
        /// Set by InitNotifications at the end of a successful Connect and cleared first in
        /// Disconnect; SendKeepAlive reads it to choose the keep-alive request type.
        /// </summary>
        private Boolean _notifications;

        /// <summary>Keep-alive period of opened boxes, as the server gives it.</summary>
        internal UInt32 _clientKeepAliveDelayMSec = (UInt32) ProtocolConsts.KEEP_ALIVE_DEFAULT_PERIOD_MS;

        #endregion Fields

        public NetworkCBManager()
        {
        }

        #region Connection

        public String ServerName { get; private set; }

        public String ServerPort { get; private set; }

        /// <summary>
        /// TcpClient.Connected reflects the socket state as of the last I/O, so after the server
        /// drops the connection this can stay true until a request fails.
        /// </summary>
        public Boolean IsConnected
        {
            get { return _client != null && _client.Connected; }
        }

        public override Boolean IsRunning
        {
            get { return IsConnected; }
        }

        /// <summary>
        /// Any earlier connection is closed first, so calling Connect again reconnects rather than
        /// adding a second socket. The steps must run in this order: the socket must be connected
        /// before UserInfo reads its local endpoint, and the Connect request must return the
        /// session before GetServiceParams can use it.
        /// </summary>
        public void Connect(String server, Int32 port)
        {
            Disconnect();
            _client = new TcpClient();
            try
            {
                _client.Connect(server, port);
                _stream = _client.GetStream();
                // ServerName and ServerPort are set before the requests and are never cleared by
                // CloseConnection, so AddUri keeps returning the last server after a disconnect.
                ServerName = server;
                ServerPort = port.ToString();
                // Sent with session 0 because none exists yet; the out value is the reply header's
                // dwSessionHandle, which becomes _session.
                Request(ServerRequests.Connect, 0, B(UserInfo()), out _session);
                // Overwrites the default keep-alive period from the field initializer with the
                // value the server sends back.
                _clientKeepAliveDelayMSec = Read<NCBIOS_GetServiceParams_OUT>(
                    Request(ServerRequests.GetServiceParams, _session, null, out _)).dwClientKeepAliveDelayMSec;
                // Reached only if both requests succeeded, so a failed Connect never leaves
                // notifications switched on.
                InitNotifications();
            }
            catch
            {
                // Only the socket is closed here, so no Disconnect request goes over a connection
                // whose handshake failed; the bare throw rethrows the original exception with its
                // stack.
                CloseConnection();
                throw;
            }
        }

        /// <summary>
        /// Int32.Parse runs before the other overload is entered, so a port text that is not a
        /// number, or is out of Int32 range, throws FormatException or OverflowException and leaves
        /// the current connection open.
        /// </summary>
        public void Connect(String server, String port)
        {
            Connect(server, Int32.Parse(port));
        }

        /// <summary>
        /// Returns true when nothing was connected or the Disconnect request succeeded. It returns
        /// false when the notification shutdown or the request threw; that exception is swallowed,
        /// and the socket is closed in either case.
        /// </summary>
        public Boolean Disconnect()
        {
            if (_client == null)
                return true;
            var result = true;
            try
            {
                // Notifications are switched off before the request, so a keep-alive running at
                // the same time no longer asks for them.
                FinishNotifications();
                if (_stream != null)
                    Request(ServerRequests.Disconnect, _session, null, out _);
            }
            catch
            {
                result = false;
            }
            finally
            {
                CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Taking _sync means a Request on another thread either finishes its round trip before the
        /// stream is disposed, or afterwards finds _stream null and throws its not-connected
        /// exception.
        /// </summary>
        private void CloseConnection()
        {
            lock (_sync)
            {
                _stream?.Dispose();
                _client?.Dispose();
                _stream = null;
                _client = null;
            }
        }

        /// <summary>
        /// Only the disposing path disconnects. On the finalizer path the TcpClient and stream may
        /// already be finalized, so they are not touched.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
                Disconnect();
            base.Dispose(disposing);
        }

        #endregion Connection

        #region Boxes

        /// <summary>
        /// Without a server connection there is no box to report.
        /// </summary>
        public override IBoxHandle[] ScanBoxes()
        {
            if (!IsConnected)
                return new IBoxHandle[0];
            // The reply data starts with the box count, read with BitConverter in the machine's
            // byte order; a reply shorter than four bytes makes BitConverter throw.
            var count = BitConverter.ToInt32(Request(ServerRequests.ScanBoxes, _session, null, out _), 0);
            var ret = new IBoxHandle[count];
            for (var i = 0; i < count; i++)
                ret[i] = new BoxHandle(this, null, i);
            return ret;
        }

        /// <summary>
        /// The server returns the new box handle in the reply header's session field, not in the
        /// data, and it is passed on to CoreOpenByIndex. In the default unchecked context, the
        /// UInt16 cast keeps only the low 16 bits of appID; for example 65537 is sent as 1.
        /// </summary>
        public override ICryptobox OpenByIndex(Int32 boxIndex, Int32 appID)
        {
            UInt32 handle;
            Request(ServerRequests.OpenByIndex, _session,
                B(new NCBIOS_OpenByIndex_IN { iBoxIndex = boxIndex, wAppID = (UInt16) appID }), out handle);
            return CoreOpenByIndex(boxIndex, appID, handle);
        }

        /// <summary>
        /// Same pattern as OpenByIndex: the handle is taken from the reply header, and appID is
        /// narrowed to UInt16.
        /// </summary>
        public override ICryptobox OpenByName(Int32 boxName, Int32 appID)
        {
            UInt32 handle;
            Request(ServerRequests.OpenByName, _session,
                B(new NCBIOS_OpenByName_IN { dwBoxName = boxName, wAppID = (UInt16) appID }), out handle);
            return CoreOpenByName(boxName, appID, handle);
        }

        internal override BoxInfoCore ReadBoxInfo(BoxInfo boxInfo)
        {
            // The opened box is addressed by its own context value and no payload is sent; the
            // advanced info struct from the reply is mapped by ToCore.
            return ToCore(Read<NCBIOS_GetBoxInfoAdv_OUT>(BoxRequest(boxInfo, ServerRequests.GetBoxInfoAdv, null)).pBoxInfo);
        }

        /// <summary>A box not opened yet is addressed by its index in the last scan.</summary>
        internal override BoxInfoCore ReadBoxInfo(BoxInfo boxInfo, Int32 Index)
        {
            // Sent on the connection session, because the box is not open; the payload struct
            // carries only iBoxIndex.
            return ToCore(Read<NCBIOS_GetBoxInfoAdvI_OUT>(Request(ServerRequests.GetBoxInfoAdvI, _session,
                B(new NCBIOS_GetSerialNumI_IN { iBoxIndex = Index }), out _)).pBoxInfo);
        }

        /// <summary>
        /// Maps the wire struct field by field. The unsigned-to-signed casts reinterpret values
        /// without range checks, wType passes through Int16 before becoming BoxType, and IsMPI is
        /// true for any non-zero bMPI.
        /// </summary>
        private static BoxInfoCore ToCore(CBIOS_BOX_INFO_ADV info)
        {
            return new BoxInfoCore
            {
                BoxType = (BoxType) (Int16) info.wType,
                BoxName = (Int32) info.dwBoxName,
                Label = info.bBoxLabel,
                FirmwareVersion = new BoxVersion { HiFwVersion = info.bHiVersion, LowFwVersion = info.bLoVersion },
                ModelInfo = (BoxModelInfo) info.dwModel,
                MemorySize = new BoxRAMSize
                {
                    Ram = (Int32) info.dwRAMLen,
                    Ram1 = (Int32) info.dwSize_RAM1,
                    Ram2 = (Int32) info.dwSize_RAM2,
                    Ram3 = (Int32) info.dwSize_RAM3,
                    Ram4 = (Int32) info.dwSize_RAM4,
                    Ram5 = (Int32) info.dwSize_RAM5
                },
                DeveloperID = (Int32) info.dwDeveloperID,
                CbiosVersion = info.wCBIOS,
                LoginInfo = (BoxLoginInfo) info.bLogin,
                IsMPI = info.bMPI != 0
            };
        }

        internal override Byte[] GetSN(BoxInfo boxInfo)
        {
            // Opened box: no payload, and the serial number is the SerNum array of the reply
            // struct.
            return Read<NCBIOS_GetSerialNum_OUT>(BoxRequest(boxInfo, ServerRequests.GetSerialNum, null)).SerNum;
        }

        internal override Byte[] GetSN(BoxInfo boxInfo, Int32 Index)
        {
            // Index form of GetSN: the box is named by its scan position and the connection
            // session is sent, as in the index form of ReadBoxInfo.
            return Read<NCBIOS_GetSerialNumI_OUT>(Request(ServerRequests.GetSerialNumI, _session,
                B(new NCBIOS_GetSerialNumI_IN { iBoxIndex = Index }), out _)).SerNum;
        }

        /// <summary>
        /// Host and port come from the connection rather than the box, so every box on this server
        /// gets the same URI authority. ServerPort is parsed back from text, so calling this before
        /// any Connect throws ArgumentNullException.
        /// </summary>
        internal override void AddUri(BoxInfo boxInfo, UriBuilder uriBox)
        {
            uriBox.Host = ServerName;
            uriBox.Port = Int32.Parse(ServerPort);
        }

        internal override void CheckBox(Cryptobox cryptobox)
        {
            // No reply data is used; a non-zero error code from the server arrives as the
            // exception thrown in Request.
            BoxRequest(cryptobox, ServerRequests.CheckBox, null);
        }

        internal override Byte[] ReadRAM(Cryptobox cryptobox, RAMType ram, Int32 offset, Int32 size, Byte[] password)
        {
            // The request code is derived from the RAM type: a value n gives ReadRAM1 + 2·(n − 1),
            // so RAM 1 gives ReadRAM1 and RAM 3 gives ReadRAM1 + 4. This depends on the codes for
            // successive RAM areas being two apart. A negative offset or size wraps to a large
            // UInt32.
            return BoxRequest(cryptobox, ServerRequests.ReadRAM1 + 2 * ((Int32) ram - 1),
                B(new NCBIOS_ReadRAM_IN { dwAddress = (UInt32) offset, dwLen = (UInt32) size, bPass = Pass(password) }));
        }

        internal override void WriteRAM(Cryptobox cryptobox, RAMType ram, Byte[] data, Int32 offset, Byte[] password)
        {
            // Uses the same code arithmetic from WriteRAM1. The data bytes follow the struct
            // directly, and dwLen tells the server how many follow; null data throws at
            // data.Length before anything is sent.
            BoxRequest(cryptobox, ServerRequests.WriteRAM1 + 2 * ((Int32) ram - 1), NativeConvert.Join(
                B(new NCBIOS_WriteRAM_IN { dwAddress = (UInt32) offset, dwLen = (UInt32) data.Length, bPass = Pass(password) }), data));
        }

        internal override void Close(Cryptobox cryptobox)
        {
            // Only the server side of the box is closed here; the reply carries no data.
            BoxRequest(cryptobox, ServerRequests.Close, null);
        }

        internal override DateTimeOffset GetServerTime(Cryptobox cryptobox)
        {
            // l_time32 is taken as Unix seconds; the result has offset zero, that is UTC.
            return DateTimeOffset.FromUnixTimeSeconds(Read<NCBIOS_GetTime_OUT>(BoxRequest(cryptobox, ServerRequests.GetTime, null)).l_time32);
        }

        #endregion Boxes

        #region Notifications

        /// <summary>Keep-alives ask for notifications from now on.</summary>
        protected internal override void InitNotifications()
        {
            _notifications = true;
        }

        /// <summary>
        /// Only the flag changes and nothing is sent; later keep-alives use request type 0 and skip
        /// reading the notification count.
        /// </summary>
        protected internal override void FinishNotifications()
        {
            _notifications = false;
        }

        /// <summary>
        /// Keeps the box session open; pending notifications of the server are raised as
        /// BoxesChanged.
        /// </summary>
        internal static void SendKeepAlive(Cryptobox box)
        {
            // The cast throws InvalidCastException for a box whose CryptoboxManager is not a
            // NetworkCBManager.
            var m = (NetworkCBManager) box.CryptoboxManager;
            // Read once, so the request type sent and the check on the reply agree even if the
            // flag changes in between.
            var notify = m._notifications;
            var reply = m.BoxRequest(box, ServerRequests.KeepAlive, B(new NCBIOS_KeepAlive_IN
            {
                wRequestType = (UInt16) (notify ? ProtocolConsts.KEEP_ALIVE_TYPE_NOTIFICATIONS : 0)
            }));
            // The reply is parsed as NCBIOS_KeepAlive_OUT only when notifications were asked for.
            // Any count above zero raises a single BoxesChanged event carrying this box's name,
            // and only if the base class's IsNotify allows it.
            if (notify && Read<NCBIOS_KeepAlive_OUT>(reply).wNotificationsCount > 0 && m.IsNotify())
                m.InvokeCryptoboxEvent(new CryptoboxEventInfo { type = CryptoboxEventType.BoxesChanged, id = box.BoxName });
        }

        #endregion Notifications

        #region Login, passwords, licenses

        internal override void Login(Cryptobox cryptobox, CryptoboxLoginType type, Byte[] password)
        {
            // The Admin login type selects the APW request; every other login type selects the UPW
            // request. Pass brings the password to the fixed length PASSW_LEN.
            BoxRequest(cryptobox, type == CryptoboxLoginType.Admin ? ServerRequests.APWLogin : ServerRequests.UPWLogin,
                B(new NCBIOS_PWLogin_IN { bPW = Pass(password) }));
        }

        internal override void Logout(Cryptobox cryptobox)
        {
            BoxRequest(cryptobox, ServerRequests.Logout, null);
        }

        internal override void ClientLogin(Cryptobox cryptobox, Byte[] password)
        {
            // Uses the same password handling as Login, but sends its own request code and input
            // struct.
            BoxRequest(cryptobox, ServerRequests.ClientLogin, B(new NCBIOS_ClientLogin_IN { bPW = Pass(password) }));
        }

        internal override Byte[] Rand(Cryptobox cryptobox, UInt32 length)
        {
            // The reply data is returned as it is; its length is not compared with the length that
            // was asked for.
            return BoxRequest(cryptobox, ServerRequests.GetHWRand, B(new NCBIOS_GetHWRand_IN { dwLen = length }));
        }

        internal override void SetPassword(Cryptobox cryptobox, CryptoboxLoginType type, Byte[] oldPassword, Byte[] newPassword)
        {
            // The old and new passwords are each brought to PASSW_LEN by Pass; the login type
            // picks the admin or user request, as in Login.
            BoxRequest(cryptobox, type == CryptoboxLoginType.Admin ? ServerRequests.SetAPW : ServerRequests.SetUPW,
                B(new NCBIOS_SetPW_IN { bOldPass = Pass(oldPassword), bNewPass = Pass(newPassword) }));
        }

        internal override void SetAppLicenses(Cryptobox cryptobox, AppLicensesRule ruleAppLic, Byte[] password)
        {
            // The application ID comes from the box, not from ruleAppLic; the rule and licence
            // count are cast to UInt32 without checks.
            BoxRequest(cryptobox, ServerRequests.SetAppLicences, B(new NCBIOS_SetAppLicences_IN
            {
                wAppID = (UInt16) cryptobox.AppID,
                dwRuleid = (UInt32) ruleAppLic.Rule,
                dwNetLic = (UInt32) ruleAppLic.LicensesCount,
                bPass = Pass(password)
            }));
        }

        internal override AppLicensesRule GetAppLicenses(Cryptobox cryptobox)
        {
            // GetAppLicences and CheckAppLicence send the same AppId payload and share the reply
            // layout read by ToRule.
            return ToRule(BoxRequest(cryptobox, ServerRequests.GetAppLicences, AppId(cryptobox)));
        }

        internal override AppLicensesRule CheckAppLicenses(Cryptobox cryptobox)
        {
            return ToRule(BoxRequest(cryptobox, ServerRequests.CheckAppLicence, AppId(cryptobox)));
        }

        /// <summary>
        /// Reads the licence count and rule from the start of the reply; the casts back to Int32
        /// and LicenseRule are not range-checked.
        /// </summary>
        private static AppLicensesRule ToRule(Byte[] reply)
        {
            var o = Read<NCBIOS_AppLicences_OUT>(reply);
            return new AppLicensesRule { LicensesCount = (Int32) o.pdwNetLic, Rule = (LicenseRule) o.pdwRuleid };
        }

        internal override ILicenseLock NonRuleLockLicense(Cryptobox cryptobox)
        {
            // If the server refuses, Request throws and no LicenseLock is created.
            BoxRequest(cryptobox, ServerRequests.LockLicence, AppId(cryptobox));
            return new LicenseLock(cryptobox);
        }

        internal override ILicenseLock RuleLockLicense(Cryptobox cryptobox)
        {
            // Differs from NonRuleLockLicense only in the request code.
            BoxRequest(cryptobox, ServerRequests.LockLicenceExt, AppId(cryptobox));
            return new LicenseLock(cryptobox);
        }

        internal override void ReleaseLicense(Cryptobox cryptobox)
        {
            BoxRequest(cryptobox, ServerRequests.ReleaseLicence, AppId(cryptobox));
        }

        /// <summary>
        /// Shared payload of every licence request: only the box's AppID, narrowed to UInt16.
        /// </summary>
        private static Byte[] AppId(Cryptobox cryptobox)
        {
            return B(new NCBIOS_AppLicences_IN { wAppID = (UInt16) cryptobox.AppID });
        }

        #endregion Login, passwords, licenses

        #region Crypto

        internal override Byte[] Crypt(Cryptobox cryptobox, BoxKeyType cryptType, Byte[] data)
        {
            // Any key type other than Session or Private falls through to CryptFixed.
            var code = cryptType == BoxKeyType.Session ? ServerRequests.CryptSession
                : cryptType == BoxKeyType.Private ? ServerRequests.CryptPrivate : ServerRequests.CryptFixed;
            // The data follows a header that states its length; the reply data is returned
            // unchanged as the result.
            return BoxRequest(cryptobox, code, NativeConvert.Join(B(new NCBIOS_Crypt_IN { dwLen = (UInt32) data.Length }), data));
        }

        /// <summary>
        /// Key and IV go out as two separate requests, each brought to KEY_LEN bytes. If the IV
        /// request fails, the key has already been replaced on the box. Only the Private requests
        /// carry the password, and any other key type throws NotSupportedException before anything
        /// is sent.
        /// </summary>
        internal override void SetKey(Cryptobox cryptobox, BoxKeyType boxKeyType, IRijndaelCryptKey key, Byte[] password)
        {
            const Int32 len = (Int32) CbiosConsts.KEY_LEN;
            switch (boxKeyType)
            {
                case BoxKeyType.Session:
                    BoxRequest(cryptobox, ServerRequests.SetKeySession, B(new NCBIOS_SetKey_IN { bKEY = NativeConvert.Fixed(key.Key, len) }));
                    BoxRequest(cryptobox, ServerRequests.SetIVSession, B(new NCBIOS_SetKey_IN { bKEY = NativeConvert.Fixed(key.IV, len) }));
                    break;
                case BoxKeyType.Private:
                    BoxRequest(cryptobox, ServerRequests.SetKeyPrivate,
                        B(new NCBIOS_SetKeyPassw_IN { bPass = Pass(password), bKEY = NativeConvert.Fixed(key.Key, len) }));
                    BoxRequest(cryptobox, ServerRequests.SetIVPrivate,
                        B(new NCBIOS_SetKeyPassw_IN { bPass = Pass(password), bKEY = NativeConvert.Fixed(key.IV, len) }));
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        internal override Byte[] CryptInternalRSA(Cryptobox cryptobox, Boolean decrypt, RSAKeyType type, Byte[] data, Byte[] password)
        {
            // dwOutBufferLen tells the server the largest result it may return. The reply's
            // leading length is then applied by Counted, and type is sent as the key ID.
            return Counted(BoxRequest(cryptobox, decrypt ? ServerRequests.DecryptInternalRSA : ServerRequests.EncryptInternalRSA,
                NativeConvert.Join(B(new NCBIOS_CryptInternalRSA_IN
                {
                    dwKeyID = (UInt32) type,
                    bPass = Pass(password),
                    dwOutBufferLen = MaxRsaLen,
                    dwInBufferLen = (UInt32) data.Length
                }), data)));
        }

        internal override CbuScRsaKeyInfo GetKeyInfoRSA(CbuScCryptobox cbuScCryptobox, Int32 keyIndex)
        {
            // The key index is sent as the LockKey input struct, and only the bit count and access
            // flags of the returned info are kept.
            var info = Read<NCBIOS_CBU2_GetKeyInfoRSA_OUT>(BoxRequest(cbuScCryptobox, ServerRequests.CBU2_GetKeyInfoRSA, Key(keyIndex))).stRSAKeyInfo;
            return new CbuScRsaKeyInfo { bits = info.wBits, access = (CbuScKeyAccess) info.dwAccess };
        }

        internal override void SetKeyRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, ICbuScRsaKey rsaKeyPair, CbuScRsaKeyInfo rsaKeyInfo)
        {
            // The length fields record the real sizes of the modulus and exponent, while the
            // arrays are brought to MaxRsaLen. The UInt16 casts keep only the low 16 bits of a
            // length.
            var key = new CBIOS_RSA_KEY
            {
                dwStructSize = (UInt32) NativeConvert.SizeOf<CBIOS_RSA_KEY>(),
                wModulusLen = (UInt16) rsaKeyPair.Modulus.Length,
                wPrivExpLen = (UInt16) rsaKeyPair.Exponent.Length,
                ubModulus = NativeConvert.Fixed(rsaKeyPair.Modulus, MaxRsaLen),
                ubPrivExp = NativeConvert.Fixed(rsaKeyPair.Exponent, MaxRsaLen)
            };
            // The payload is the key index struct, then the key struct, then the key info struct,
            // joined in that order.
            BoxRequest(cbuScCryptobox, ServerRequests.CBU2_SetKeyRSA, NativeConvert.Join(Key(keyIndex), B(key), RsaInfo(rsaKeyInfo)));
        }

        internal override void SetKeyInfoRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScRsaKeyInfo rsaKeyInfo)
        {
            // Same layout as SetKeyRSA without the key struct in the middle.
            BoxRequest(cbuScCryptobox, ServerRequests.CBU2_SetKeyInfoRSA, NativeConvert.Join(Key(keyIndex), RsaInfo(rsaKeyInfo)));
        }

        internal override Byte[] EncryptRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScRsaKeyMode mode, Byte[] data)
        {
            return CryptRSA(cbuScCryptobox, ServerRequests.CBU2_EncryptRSA, keyIndex, mode, data);
        }

        internal override Byte[] DecryptRSA(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScRsaKeyMode mode, Byte[] data)
        {
            return CryptRSA(cbuScCryptobox, ServerRequests.CBU2_DecryptRSA, keyIndex, mode, data);
        }

        /// <summary>
        /// Shared by EncryptRSA and DecryptRSA, which differ only in the request code. As in
        /// CryptInternalRSA, the result is trimmed by Counted.
        /// </summary>
        private Byte[] CryptRSA(CbuScCryptobox box, ServerRequests code, int keyIndex, CbuScRsaKeyMode mode, Byte[] data)
        {
            return Counted(BoxRequest(box, code, NativeConvert.Join(B(new NCBIOS_CBU2_CryptRSA_IN
            {
                dwKeyIndex = (UInt32) keyIndex,
                dwMode = (UInt32) mode,
                dwOutBufferLen = MaxRsaLen,
                dwInBufferLen = (UInt32) data.Length
            }), data)));
        }

        internal override void SetKeyAES(CbuScCryptobox cbuScCryptobox, int keyIndex, Byte[] aesKey, CbuScAesKeyInfo aesKeyInfo)
        {
            // The AES key bytes are brought to KEY_LEN, and dwStructSize is set from the
            // marshalled size of the struct.
            var key = new CBIOS_AES_KEY
            {
                dwStructSize = (UInt32) NativeConvert.SizeOf<CBIOS_AES_KEY>(),
                ubKey = NativeConvert.Fixed(aesKey, (Int32) CbiosConsts.KEY_LEN)
            };
            // The payload is the key index, then the key, then the info, as in SetKeyRSA.
            BoxRequest(cbuScCryptobox, ServerRequests.CBU2_SetKeyAES, NativeConvert.Join(Key(keyIndex), B(key), AesInfo(aesKeyInfo)));
        }

        internal override void SetKeyInfoAES(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScAesKeyInfo aesKeyInfo)
        {
            BoxRequest(cbuScCryptobox, ServerRequests.CBU2_SetKeyInfoAES, NativeConvert.Join(Key(keyIndex), AesInfo(aesKeyInfo)));
        }

        internal override CbuScAesKeyInfo GetKeyInfoAES(CbuScCryptobox cbuScCryptobox, int keyIndex)
        {
            var info = Read<NCBIOS_CBU2_GetKeyInfoAES_OUT>(BoxRequest(cbuScCryptobox, ServerRequests.CBU2_GetKeyInfoAES, Key(keyIndex))).stAESKeyInfo;
            // Only the key length and access flags of the returned info are kept.
            return new CbuScAesKeyInfo { length = info.wLen, access = (CbuScKeyAccess) info.dwAccess };
        }

        internal override Byte[] CryptAES(CbuScCryptobox cbuScCryptobox, int keyIndex, CbuScAesKeyMode mode, Byte[] IV, Byte[] data)
        {
            // The IV is brought to KEY_LEN. Unlike the RSA calls, the reply data is returned raw,
            // without Counted.
            return BoxRequest(cbuScCryptobox, ServerRequests.CBU2_CryptAES, NativeConvert.Join(B(new NCBIOS_CBU2_CryptAES_IN
            {
                dwKeyIndex = (UInt32) keyIndex,
                dwMode = (UInt32) mode,
                dwLen = (UInt32) data.Length,
                pIV = NativeConvert.Fixed(IV, (Int32) CbiosConsts.KEY_LEN)
            }), data));
        }

        private static Byte[] Key(Int32 keyIndex)
        {
            // Key index payload reused by every CBU2 key request; the LockKey input struct is the
            // one that carries only dwKeyIndex.
            return B(new NCBIOS_CBU2_LockKey_IN { dwKeyIndex = (UInt32) keyIndex });
        }

        private static Byte[] RsaInfo(CbuScRsaKeyInfo info)
        {
            // dwStructSize is filled from the marshalled size, and bits is narrowed to UInt16.
            return B(new CBIOS_RSA_KEY_INFO
            {
                dwStructSize = (UInt32) NativeConvert.SizeOf<CBIOS_RSA_KEY_INFO>(),
                dwAccess = (UInt32) info.access,
                wBits = (UInt16) info.bits
            });
        }

        private static Byte[] AesInfo(CbuScAesKeyInfo info)
        {
            // Same pattern as RsaInfo, for the AES key length.
            return B(new CBIOS_AES_KEY_INFO
            {
                dwStructSize = (UInt32) NativeConvert.SizeOf<CBIOS_AES_KEY_INFO>(),
                dwAccess = (UInt32) info.access,
                wLen = (UInt16) info.length
            });
        }

        #endregion Crypto

        #region Data objects

        internal override void DOCreateReference(Cryptobox cryptobox, Int32 doID, Int32 doType, Int32 ramNumber, Int32 offset, Int32 reserved)
        {
            // All five values are cast to UInt32 without checks, so negative values wrap.
            BoxRequest(cryptobox, ServerRequests.DoCreateReference, B(new NDO_CreateReference_IN
            {
                dwDoID = (UInt32) doID,
                dwDoType = (UInt32) doType,
                dwRAMNumber = (UInt32) ramNumber,
                dwOffset = (UInt32) offset,
                dwReserved = (UInt32) reserved
            }));
        }

        internal override void DODeleteReference(Cryptobox cryptobox, Int32 doID)
        {
            // Only the object ID is sent.
            BoxRequest(cryptobox, ServerRequests.DoDeleteReference, B(new NDO_DeleteReference_IN { dwDoID = (UInt32) doID }));
        }

        internal override void DOOperation(Cryptobox cryptobox, Int32 doID, Int32 operation, Byte[] data, Int32 parameter, Byte[] password)
        {
            // Null data becomes an empty array, so dwDataSize is 0 and nothing follows the struct.
            data = data ?? new Byte[0];
            BoxRequest(cryptobox, ServerRequests.DoOperation, NativeConvert.Join(B(new NDO_Operation_IN
            {
                dwDoID = (UInt32) doID,
                dwOperation = (UInt32) operation,
                dwDataSize = (UInt32) data.Length,
                dwParameter = (UInt32) parameter,
                bPass = Pass(password)
            }), data));
        }

        /// <summary>
        /// datasize goes in as the size asked for and comes back as the number of bytes actually
        /// returned.
        /// </summary>
        internal override Byte[] DOGet(Cryptobox cryptobox, Int32 doID, ref Int32 datasize, Int32 parameter, Byte[] password)
        {
            // Counted caps the result at both the reply's length field and the bytes received. For
            // example, a field of 10 with 6 data bytes yields 6, and a field of 3 yields 3.
            var ret = Counted(BoxRequest(cryptobox, ServerRequests.DoGet, B(new NDO_Get_IN
            {
                dwDoID = (UInt32) doID,
                dwDataSize = (UInt32) datasize,
                dwParameter = (UInt32) parameter,
                bPass = Pass(password)
            })));
            datasize = ret.Length;
            return ret;
        }

        #endregion Data objects

        #region RUMS

        internal override Task<Boolean> RumsIsGeneratedRequest(Cryptobox box, String projectGuid)
        {
            // The blocking round trip runs on a thread-pool thread, so a server error faults the
            // returned Task instead of throwing here. Chars cuts the project text to 49 characters
            // plus a terminator.
            return Task.Run(() => Read<NRUMS_IsGeneratedReq_OUT>(BoxRequest(box, ServerRequests.RumsIsGeneratedRequest,
                B(new NRUMS_IsGeneratedReq_IN { projGuid = Chars(projectGuid, 50) }))).flRes != 0);
        }

        /// <summary>The description follows the request struct as zero-terminated text.</summary>
        internal override Task<Byte[]> RumsReceiveRequest(Cryptobox box, String projectGuid, Boolean flRegenerate, String description)
        {
            // A null description is sent as a lone terminator. The text is UTF-8 encoded, and the
            // result is trimmed by the reply's leading length.
            return Task.Run(() => Counted(BoxRequest(box, ServerRequests.RumsGetRequest, NativeConvert.Join(B(new NRUMS_GetReq_IN
            {
                projGuid = Chars(projectGuid, 50),
                flRegenerate = flRegenerate ? 1u : 0u
            }), Encoding.UTF8.GetBytes((description ?? String.Empty) + "\0")))));
        }

        internal override Task RumsExecuteActivation(Cryptobox box, String projectGuid, Byte[] data)
        {
            // Null data throws inside the task at data.Length, so the Task faults and no request
            // is sent.
            return Task.Run(() => BoxRequest(box, ServerRequests.RumsActivate, NativeConvert.Join(B(new NRUMS_Activate_IN
            {
                projGuid = Chars(projectGuid, 50),
                dwDataSize = (UInt32) data.Length
            }), data)));
        }

        #endregion RUMS

        #region Transport

        /// <summary>
        /// Sends one request and returns the data of the reply. The packet carries the plain struct
        /// fields (no CRC, no encryption layer).
        /// </summary>
        private Byte[] Request(ServerRequests code, UInt32 session, Byte[] payload, out UInt32 replySession)
        {
            // A null payload is sent as zero bytes with dwDataLen 0.
            payload = payload ?? new Byte[0];
            var head = new PACKET_DATA
            {
                dwPacketType = (UInt32) code,
                dwSessionHandle = session,
                dwProtVersion = (UInt32) ProtocolConsts.VERSION,
                dwDataLen = (UInt32) payload.Length
            };
            PACKET_DATA reply;
            Byte[] data;
            // The whole round trip runs under the lock: header, payload, reply header, then
            // exactly dwDataLen reply bytes. This keeps each reply paired with its request when
            // threads share the connection. It also means one slow reply blocks every other
            // caller.
            lock (_sync)
            {
                // True after CloseConnection or before any Connect, so a request then fails at
                // once instead of touching a disposed stream.
                if (_stream == null)
                    throw new BellatraException("Not connected to a Bellatra OS Network Server");
                _stream.Write(B(head));
                _stream.Write(payload);
                // The reply header has the fixed size PackDataSize; if the stream ends early,
                // ReadExactly throws EndOfStreamException.
                reply = Read<PACKET_DATA>(ReadExactly((Int32) ProtocolConsts.PackDataSize));
                data = ReadExactly((Int32) reply.dwDataLen);
            }
            // Checked after the lock is released and after the reply data has been read. A failing
            // reply is therefore fully consumed, and the stream stays aligned for the next
            // request.
            if (reply.dwErrorCode != 0)
                BellatraException.ThrowException(reply.dwErrorCode);
            // Set only on success; most callers discard it with out _.
            replySession = reply.dwSessionHandle;
            return data;
        }

        private Byte[] BoxRequest(BoxInfo box, ServerRequests code, Byte[] payload)
        {
            // The box's ContextManager value goes in the header's session field instead of
            // _session.
            return Request(code, (UInt32) box.ContextManager, payload, out _);
        }

        private Byte[] ReadExactly(Int32 count)
        {
            var ret = new Byte[count];
            // Blocks until count bytes have arrived, so one reply is never read in parts across
            // requests.
            _stream.ReadExactly(ret, 0, count);
            return ret;
        }

        /// <summary>Data that follows a leading UInt32 length in a reply.</summary>
        private static Byte[] Counted(Byte[] reply)
        {
            // For a 12-byte reply (length field plus 8 bytes), a field of 5 gives 5 bytes, while a
            // field of 100 gives 8. A reply shorter than four bytes makes BitConverter throw.
            var len = (Int32) Math.Min(BitConverter.ToUInt32(reply, 0), (UInt32) (reply.Length - 4));
            var ret = new Byte[len];
            Buffer.BlockCopy(reply, 4, ret, 0, len);
            return ret;
        }

        /// <summary>
        /// Must run after the socket connects, because it reads the local endpoint. The MAC array
        /// is left zero-filled, and Version.Build and Revision are −1 when undefined, so Math.Max
        /// clamps them to 0.
        /// </summary>
        private NETCBIOS_USER_INFO UserInfo()
        {
            var v = Environment.OSVersion.Version;
            // The cast requires an IP socket. An address text longer than IP4_SIZE − 1 characters,
            // such as IPv6 text, is cut by Chars.
            var ip = ((IPEndPoint) _client.Client.LocalEndPoint).Address.ToString();
            return new NETCBIOS_USER_INFO
            {
                bVer = (Byte) NetClientInfoConsts.VER,
                info = new NETCBIOS_USER_INFO1
                {
                    szComputerName = Chars(Environment.MachineName, (Int32) NetClientInfoConsts.NAME_SIZE_1),
                    szIP = Chars(ip, (Int32) NetClientInfoConsts.IP4_SIZE),
                    bMACData = new Byte[(Int32) NetClientInfoConsts.MAC_SIZE],
                    szUserName = Chars(Environment.UserName, (Int32) NetClientInfoConsts.USER_NAME_SIZE),
                    szAppFileName = Chars(AppDomain.CurrentDomain.FriendlyName, (Int32) NetClientInfoConsts.INFO1_NAME_SIZE),
                    stOSVersion = new VERSION_STRUCT
                    {
                        dwMajorVersion = (UInt32) v.Major,
                        dwMinorVersion = (UInt32) v.Minor,
                        dwMajorBuild = (UInt32) Math.Max(0, v.Build),
                        dwMinorBuild = (UInt32) Math.Max(0, v.Revision)
                    }
                }
            };
        }

        private static Byte[] B<T>(T value) where T : struct
        {
            return NativeConvert.ToBytes(value);
        }

        private static T Read<T>(Byte[] data) where T : struct
        {
            // Always reads from offset 0 of the array, so callers pass the whole reply data.
            return NativeConvert.FromBytes<T>(data, 0);
        }

        private static Byte[] Pass(Byte[] password)
        {
            // Every password field goes through here, so all requests use the same fixed length
            // PASSW_LEN.
            return NativeConvert.Fixed(password, (Int32) CbiosConsts.PASSW_LEN);
        }

        /// <summary>Zero-terminated text in a fixed char array; longer text is cut.</summary>
        private static Char[] Chars(String text, Int32 length)
        {
            // The new array is zero-filled, and at most length − 1 characters are copied, so the
            // last element always stays a terminator. For example, "Default" into 50 gives 7
            // characters and 43 zeros; a length of 0 makes CopyTo throw
            // ArgumentOutOfRangeException.
            var ret = new Char[length];
            text = text ?? String.Empty;
            text.CopyTo(0, ret, 0, Math.Min(text.Length, length - 1));
            return ret;
        }

        #endregion Transport
    }
}
