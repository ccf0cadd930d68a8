/*
 * Builds C# source declaring a public enum from the given names, each prefixed "e_", and writes it
 * to a file.
 */
using System.IO;
using System.Text;

public static class EnumFunc {
  public static void WriteEnum(string aFullPath, string aEnumName, string[] aStrEnumArr) {
    string fileBody = string.Empty;
    for (int i=0; i< aStrEnumArr.Length; ++i) {
      fileBody += "\te_";
      fileBody += aStrEnumArr[i];
      fileBody += ",";
      fileBody += "\n";
    }
    // Because e_max is appended last, its value equals the name count: for {"a","b"} it is 2.
    fileBody += "\te_";
    fileBody += "max";
    fileBody += ",";
    fileBody += "\n";
    string fileStr = "public enum " + aEnumName + "\n{\n" + fileBody + "}";
    // UTF8Encoding(true) writes a byte order mark before the text.
    File.WriteAllText(aFullPath, fileStr, new UTF8Encoding(true));
  }
}
