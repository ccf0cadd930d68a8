// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs: keeps each value in UnityEngine.PlayerPrefs
// under a key of its own (never the plain key), the value tagged with its type, XOR-masked and
// base64-encoded. One entry per key: a value of another type, or an unreadable one, reads as the
// default.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		// '#' never appears in the game's own keys (plain names, or Passward's ASCII shifted by 8).
		const string KeyPrefix = "#OP#";
		const string Secret = "ObscuredPrefs stand-in";

		public static void SetString(string key, string value)
		{
			Write(key, 's', value ?? string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			string payload;
			return Read(key, 's', out payload) ? payload : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key, int defaultValue)
		{
			string payload;
			int value;
			if (Read(key, 'i', out payload) && int.TryParse(payload, NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
				return value;
			}
			return defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			// The bits are kept, so the float reads back exactly.
			Write(key, 'f', BitConverter.SingleToInt32Bits(value).ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string payload;
			int bits;
			if (Read(key, 'f', out payload) && int.TryParse(payload, NumberStyles.Integer, CultureInfo.InvariantCulture, out bits)) {
				return BitConverter.Int32BitsToSingle(bits);
			}
			return defaultValue;
		}

		public static void SetBool(string key, bool value)
		{
			Write(key, 'b', value ? "1" : "0");
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			string payload;
			if (Read(key, 'b', out payload)) {
				if (payload == "1") return true;
				if (payload == "0") return false;
			}
			return defaultValue;
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(StoreKey(key));
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}

		public static void DeleteAll()
		{
			PlayerPrefs.DeleteAll();
		}

		static void Write(string key, char tag, string payload)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(tag + ":" + payload);
			PlayerPrefs.SetString(StoreKey(key), Convert.ToBase64String(Mask(bytes, key)));
		}

		static bool Read(string key, char tag, out string payload)
		{
			payload = null;
			string storeKey = StoreKey(key);
			if (!PlayerPrefs.HasKey(storeKey)) return false;

			byte[] bytes;
			try {
				bytes = Convert.FromBase64String(PlayerPrefs.GetString(storeKey));
			} catch (FormatException) {
				return false;
			}
			string text = Encoding.UTF8.GetString(Mask(bytes, key));
			if (text.Length < 2 || text[0] != tag || text[1] != ':') return false;
			payload = text.Substring(2);
			return true;
		}

		// The stored key: the plain key masked with the secret alone, so distinct keys stay distinct.
		static string StoreKey(string key)
		{
			return KeyPrefix + Convert.ToBase64String(Mask(Encoding.UTF8.GetBytes(key), string.Empty));
		}

		// XOR with the secret and the key's own bytes; applying it twice gives the bytes back.
		static byte[] Mask(byte[] bytes, string key)
		{
			byte[] pad = Encoding.UTF8.GetBytes(key);
			byte[] result = new byte[bytes.Length];
			for (int i = 0; i < bytes.Length; i++) {
				int m = Secret[i % Secret.Length];
				if (pad.Length > 0) m ^= pad[i % pad.Length];
				result[i] = (byte)(bytes[i] ^ m);
			}
			return result;
		}
	}
}
