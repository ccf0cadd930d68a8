/*
 * Shifts every byte of a string's UTF-8 encoding by 8, up for MyEncryption and down for
 * MyDecryption. The last input's bytes and result are kept in public fields.
 */
using System.Text;
using UnityEngine;

public class Passward : MonoBehaviour {

	public byte[] StringByte;
	public string Key;
	
	private int StrLength;
	private int i;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//暗号化　ずらしver
	public string MyEncryption(string Str)
	{
		StrLength = Str.Length;
		StringByte = System.Text.Encoding.UTF8.GetBytes(Str);
		for (i=0;i<StrLength;i++)
		{
			// For example, 'A' (65) becomes 73, which is 'I'. The byte cast wraps values above
			// 255. The loop covers Str.Length bytes, which is every byte only for single-byte
			// characters.
			StringByte[i] = (byte)( StringByte[i] + 8);
		}
		
		Key = System.Text.Encoding.UTF8.GetString(StringByte);
		return Key;
	}
	
	//復号化　ずらしver
	public string MyDecryption(string Str)
	{
		StrLength = Str.Length;
		StringByte = System.Text.Encoding.UTF8.GetBytes(Str);
		for (i=0;i<StrLength;i++)
		{
			StringByte[i] = (byte)( StringByte[i] - 8);
		}
		
		Key = System.Text.Encoding.UTF8.GetString(StringByte);
		return Key;
	}
}
