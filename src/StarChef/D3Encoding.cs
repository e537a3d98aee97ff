using System;
using System.Security.Cryptography;
using System.Text;

namespace StarChef
{
	/// <summary>
	/// The encoding of the game's own files (the saved profile, the friends file): AES with a random
	/// IV written in front of the data. Decrypt throws on data it did not write; its callers catch that.
	/// </summary>
	public static class D3Encoding
	{
		private const string kKeySeed = "SCProfileFileKey";

		private static byte[] GetKey()
		{
			return SHA256.HashData(Encoding.UTF8.GetBytes(kKeySeed));
		}

		public static byte[] Encrypt(byte[] inData)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = GetKey();
				aes.GenerateIV();
				byte[] cipher = aes.EncryptCbc(inData, aes.IV);
				byte[] output = new byte[aes.IV.Length + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, output, 0, aes.IV.Length);
				Buffer.BlockCopy(cipher, 0, output, aes.IV.Length, cipher.Length);
				return output;
			}
		}

		public static byte[] Decrypt(byte[] inData)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = GetKey();
				byte[] iv = new byte[aes.BlockSize / 8];
				Buffer.BlockCopy(inData, 0, iv, 0, iv.Length);
				return aes.DecryptCbc(new ReadOnlySpan<byte>(inData, iv.Length, inData.Length - iv.Length), iv);
			}
		}
	}
}
