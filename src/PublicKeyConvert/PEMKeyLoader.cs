using System;
using System.IO;
using System.Security.Cryptography;

namespace PublicKeyConvert
{

	/// <summary>
	/// PEM読み込みクラス
	/// </summary>
	public class PEMKeyLoader
	{
		/// <summary>
		/// SEQ+OID 
		/// </summary>
		static readonly byte[] SeqOID = new byte[]
 	        { 
	            0x30, 0x0D, 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 
	            0xF7, 0x0D, 0x01, 0x01, 0x01, 0x05, 0x00 
	        };

		/// <summary>
		/// Byte-by-byte equality; arrays of different length never match.
		/// </summary>
		private static bool CompareBytearrays(byte[] a, byte[] b)
		{
			if (a.Length != b.Length)
				return false;
			int i = 0;
			foreach (byte c in a)
			{
				if (c != b[i])
					return false;


				i++;
			}
			return true;
		}

		/// <summary>
		/// System.Security.Cryptography.CryptoServiceProvider 値を返す
		/// </summary>
		/// <param name="x509key">公開鍵byte[]値</param>
		public static RSACryptoServiceProvider CryptoServiceProviderFromPublicKeyInfo(byte[] x509key)
		{
			byte[] seqOID = new byte[15];

			// ---------  Set up stream to decode the asn.1 encoded RSA key  ----------
			if (x509key == null || x509key.Length == 0)
				return null;


			MemoryStream mem = new MemoryStream(x509key);
			BinaryReader binr = new BinaryReader(mem);

			byte bt = 0;
			ushort twobytes = 0;


			try {
				// 0x81 means one length byte follows and 0x82 two; short-form lengths are rejected
				// here.
				twobytes = binr.ReadUInt16();
				if (twobytes == 0x8130) //data read as little endian order (actual data order for Sequence is 30 81)
					binr.ReadByte();//advance 1 byte
				else if (twobytes == 0x8230)
					binr.ReadInt16();//advance 2 bytes
				else
					return null;

				seqOID = binr.ReadBytes(15);//read the Sequence OID
				if (!CompareBytearrays(seqOID, SeqOID))//make sure Sequence for OID is correct
					return null;

				twobytes = binr.ReadUInt16();
				if (twobytes == 0x8103) //data read as little endian order (actual data order for Bit String is 03 81)
					binr.ReadByte();//advance 1 byte
				else if (twobytes == 0x8203)
					binr.ReadInt16();//advance 2 bytes
				else
					return null;

				// BIT STRING content starts with the unused-bits count, which must be zero.
				bt = binr.ReadByte();
				if (bt != 0x00)//expect null byte next
					return null;

				twobytes = binr.ReadUInt16();
				if (twobytes == 0x8130) //data read as little endian order (actual data order for Sequence is 30 81)
					binr.ReadByte();//advance 1 byte
				else if (twobytes == 0x8230)
					binr.ReadInt16();//advance 2 bytes
				else
					return null;

				twobytes = binr.ReadUInt16();
				byte lowbyte = 0x00;
				byte highbyte = 0x00;

				if (twobytes == 0x8102) //data read as little endian order (actual data order for Integer is 02 81)
					lowbyte = binr.ReadByte();// read next bytes which is bytes in modulus
				else if (twobytes == 0x8202)
				{
					highbyte = binr.ReadByte();//advance 2 bytes
					lowbyte = binr.ReadByte();
				}
				else
					return null;
				// Example: after 02 82, bytes 0x01 0x01 give highbyte 1 and lowbyte 1, so modsize
				// is 257.
				byte[] modint = { lowbyte, highbyte, 0x00, 0x00 };   //reverse byte order since asn.1 key uses big endian order
				int modsize = BitConverter.ToInt32(modint, 0);

				// Drops the leading zero that keeps the integer positive; 257 bytes become 256.
				int firstbyte = binr.PeekChar();
				if (firstbyte == 0x00)
				{	//if first byte (highest order) of modulus is zero, don't include it
					binr.ReadByte();	//skip this null byte
					modsize -= 1;	//reduce modulus buffer size by 1
				}

				byte[] modulus = binr.ReadBytes(modsize);	//read the modulus bytes

				if (binr.ReadByte() != 0x02)			//expect an Integer for the exponent data
					return null;
				int expbytes = (int)binr.ReadByte();		// should only need one byte for actual exponent data (for all useful values)
				byte[] exponent = binr.ReadBytes(expbytes);

				// ------- create RSACryptoServiceProvider instance and initialize with public key -----
				RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
				RSAParameters RSAKeyInfo = new RSAParameters();
				RSAKeyInfo.Modulus = modulus;
				RSAKeyInfo.Exponent = exponent;
				RSA.ImportParameters(RSAKeyInfo);

				return RSA;
			}
			finally
			{
				// Closing the reader also closes the MemoryStream, both on success and on every
				// early null return.
				binr.Close();
			}

		}

		/// <summary>
		/// PEM 形式の公開鍵を CryptoServiceProvider 値を返す
		/// </summary>
		/// <param name="base64EncodedKey">Base64EncodedされたPEM公開鍵</param>
		public static RSACryptoServiceProvider CryptoServiceProviderFromPublicKeyInfo(string base64EncodedKey)
		{
			// Invalid Base64 yields null; other parsing exceptions still propagate.
			try {
				return CryptoServiceProviderFromPublicKeyInfo(Convert.FromBase64String(base64EncodedKey));
			} catch (FormatException)
			{
			}
			return null;
		}
	}
}
