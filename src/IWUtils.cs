using UnityEngine;

/// <summary>
/// 工具类
/// 文件操作
/// </summary>
public class IWUtils
{
	/// <summary>
	/// This holds no state.
	/// </summary>
	public IWUtils()
	{
	}

	/// <summary>
	/// 写Object到文件
	/// </summary>
    public static void WriteObjectToJson(object value, string fileName)
    {
        // Public fields are written as well as properties; the file is replaced.
        System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        System.IO.File.WriteAllText(fileName, System.Text.Json.JsonSerializer.Serialize(value, options));
    }
}
