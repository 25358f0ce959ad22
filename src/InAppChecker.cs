/*
 * Checks a receipt against its base64 signature by verifying the receipt's ASCII bytes as an RSA
 * SHA1 signature with a key from PEMKeyLoader. Any exception is logged and reported as invalid.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using PublicKeyConvert;

public class InAppChecker
{
	public static bool IsValid(string receipt, string signature)
	{
		var isValidate = false;
		try
		{
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(receipt);
			// Backslashes are removed before base64 decoding.
			byte[] sign = Convert.FromBase64String(signature.Replace(@"\", string.Empty));

			using (RSACryptoServiceProvider key = PEMKeyLoader.CryptoServiceProviderFromPublicKeyInfo(string.Empty))
			{
				isValidate = key.VerifyData(bytes, "SHA1", sign);

				var log = string.Format("InApp validate result:{0}, receipt:{1}, signature:{2}", isValidate, receipt, signature);
			}
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}
		return isValidate;
	}

}
