// Stand-in for the save library EasySave: writes each save to a file named by its key under folder, XOR-ed with encryptionPassword and base64-encoded while encryptionOn is set. Nothing reads saves back, so there is no load.
using System;
using System.IO;
using System.Text;

public static class EasySave
{
	public static bool encryptionOn;
	public static string encryptionPassword = "";
	public static string folder = "saves";	// relative to the working directory unless set

	public static void save(string[] data, string key) { write(key, string.Join("\n", data)); }
	public static void save(int[] data, string key) { write(key, string.Join("\n", data)); }
	public static void saveInt(int value, string key) { write(key, value.ToString()); }
	public static void saveString(string text, string path) { write(path, text); }

	static void write(string name, string text)
	{
		string path = Path.Combine(folder, name);
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
		if (encryptionOn)
		{
			byte[] k = Encoding.UTF8.GetBytes(encryptionPassword ?? "");
			for (int i = 0; k.Length > 0 && i < bytes.Length; i++)
				bytes[i] ^= k[i % k.Length];
			File.WriteAllText(path, Convert.ToBase64String(bytes));
		}
		else
			File.WriteAllBytes(path, bytes);
	}
}
