/*
 * Applies a byte-wise cipher driven by a 256-entry key table to remote protocol traffic.
 * SetKeyTable prepares the table from received bytes and rewinds the shared position. EncReq
 * encrypts a whole request starting from position zero. The public EnDecrypt handles one byte at a
 * time and carries its position across calls until Reset. With no valid table, every byte passes
 * through unchanged.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Remote communication cryption
	/// </summary>
	public class Cryptography
	{
		/// <summary>
		/// Count of bytes cryption key table
		/// </summary>
		public const ushort CntByteKeyTable = 256;

		/// <summary>
		/// Mask bits for the key
		/// </summary>
		public const byte BitMaskKey = 0b0011_1111;

		/// <summary>
		/// Mask bit for the operator
		/// </summary>
		public const byte BitMaskOperator = 0b0000_0011;

		/// <summary>
		/// Index of key table
		/// </summary>
		public const byte IdxKeyTableReset = 0x00;

		/// <summary>
		/// Cryption key table
		/// </summary>
		private readonly List<byte> keyTable;

		/// <summary>
		/// Index of key table
		/// </summary>
		private byte idxKeyTable;

		/// <summary>
		/// Initializes a new instance of the Cryptography class.
		/// </summary>
		public Cryptography()
		{
			this.keyTable = new List<byte>();
		}

		/// <summary>
		/// Set the communication crypto key table
		/// </summary>
		/// <param name="keyTable">Received key table</param>
		public void SetKeyTable(byte[] keyTable)
		{
			// Clearing first means rejected input leaves an empty table, which turns the cipher
			// off rather than keeping an older table; a null argument throws on Length. Example:
			// input 0x50 at index 3 becomes 0x50 - 3 = 0x4D; at index 66, 66 & 0x3F = 2, so 0x50
			// becomes 0x52.
			this.keyTable.Clear();
			//  never if length not 256 byes or first byte = 0 => no cryption now.
			if (keyTable.Length == Cryptography.CntByteKeyTable && keyTable[Cryptography.IdxKeyTableReset] != 0x00) {
				// loop for count of byte in param table
				for (int i = 0; i < keyTable.Length; i++) {
					// index is the actual byte
					byte indexByte = (byte)i;
					// check if bit0 on range
					if ((indexByte & 1) == 0) {
						// bit1 and bit0 = 00 or 10, toggle add, only the first 6 bits used => only count shifted = bit0 to bit 5
						this.keyTable.Add((byte)(keyTable[i] + (indexByte & Cryptography.BitMaskKey)));
					} else {
						// bit1 and bit0 = 01 or 11, toggle sub, only the first 6 bits used => only count shifted = bit0 to bit 5
						this.keyTable.Add((byte)(keyTable[i] - (indexByte & Cryptography.BitMaskKey)));
					}
				}
			}

			// Rewinding keeps the stream position in step with the new table for the next
			// EnDecrypt call.
			this.Reset();
		}

		/// <summary>
		/// Encrypt request
		/// </summary>
		/// <param name="request">Request list</param>
		public void EncReq(List<byte> request)
		{
			// This local index starts at zero on each call, so encrypting a request never moves
			// the shared position used by the single-byte EnDecrypt.
			byte keyTableIdx = Cryptography.IdxKeyTableReset;
			for (int idx = 0; idx < request.Count; idx++) {
				request[idx] = this.EnDecrypt(request[idx], true, ref keyTableIdx);
			}
		}

		/// <summary>
		/// Reset the key table
		/// </summary>
		public void Reset()
		{
			this.idxKeyTable = Cryptography.IdxKeyTableReset;
		}

		public byte EnDecrypt(byte @byte, bool isEncrypt)
		{
			// Works on a copy and stores it back, so the shared position advances by exactly what
			// the private overload computed for this byte.
			byte tmpIdxKeyTable = this.idxKeyTable;
			byte data = this.EnDecrypt(@byte, isEncrypt, ref tmpIdxKeyTable);
			this.idxKeyTable = tmpIdxKeyTable;

			return data;
		}

		/// <summary>
		/// En and decrypt byte with key 
		/// </summary>
		/// <param name="byteValue">Byte for encryption or decryption</param>
		/// <param name="isEncrypt">True for encryption, false for decryption</param>
		/// <param name="keyTableIdx">Index of the actual key from table</param>
		/// <returns>En or decrypted data</returns>
		private byte EnDecrypt(byte byteValue, bool isEncrypt, ref byte keyTableIdx)
		{
			// no key table => no cryption
			if (this.keyTable.Count == 0) {
				return byteValue;
			}

			// keyTableIdx is a byte, so it wraps at 256 and always stays inside the 256-entry
			// table built by SetKeyTable.
			byte keyTable = this.keyTable[keyTableIdx];
			// The low two bits pick the operation. Operator 0 leaves the byte unchanged but still
			// advances the index.
			byte bitOperator = (byte)(keyTable & Cryptography.BitMaskOperator);

			switch (bitOperator) {
				case 0x01:
					// bit0 = 1, bit1 = 0 => XOR
					byteValue = (byte)(byteValue ^ keyTable);
					break;
				// Cases 2 and 3 mirror each other: decrypting applies the opposite operation, and
				// the byte casts wrap modulo 256, so the original byte returns.
				case 0x02:
					// bit0 = 0, bit1 = 1 => add or sub depends of cryption or decryption
					if (isEncrypt) {
						byteValue = (byte)(byteValue + keyTable);
					} else {
						byteValue = (byte)(byteValue - keyTable);
					}

					break;
				case 0x03:
					// bit0 = 1, bit1 = 1 => add or sub depends of cryption or decryption
					if (isEncrypt) {
						byteValue = (byte)(byteValue - keyTable);
					} else {
						byteValue = (byte)(byteValue + keyTable);
					}

					break;
			}

			// advance the index by the key shifted by operator + 1, plus one
			keyTableIdx = (byte)(keyTableIdx + ((byte)(keyTable >> (bitOperator + 1)) + 1));
			// Example: key 0x0E has operator 2, so encryption adds 0x0E and the index advances by
			// (0x0E >> 3) + 1 = 2. Key 0x41 has operator 1, so it XORs and advances by (0x41 >> 2)
			// + 1 = 17.
			return byteValue;
		}
	}
}
